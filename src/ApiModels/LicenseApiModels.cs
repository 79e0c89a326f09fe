/*
 * Plain data classes for a license service's JSON requests and responses: registering a client
 * with a hardware ID and validating an issued license ID. LocalLicenseData holds the same license
 * fields for local storage. The JsonProperty attributes map the C# properties to camelCase JSON
 * keys.
 */
using Newtonsoft.Json;
using System;

namespace BRARANIX.ApiModels
{
    // النموذج الذي سيتم إرساله في طلب التسجيل
    public class LicenseRegistrationRequest
    {
        [JsonProperty("clientName")] // استخدام Newtonsoft.Json.JsonProperty أفضل لتحديد اسم الخاصية في JSON
        public string ClientName { get; set; }
        [JsonProperty("hwid")]
        public string HWID { get; set; }
        // int? يعني أنه رقم صحيح قابل لأن يكون فارغاً (null).
        public int? Days { get; set; }

        public string VoucherCode { get; set; }
    }

    // النموذج الذي سيتم استلامه كاستجابة لطلب التسجيل
    public class LicenseRegistrationResponse
    {
        [JsonProperty("licenseId")]
        public string LicenseId { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("expiryDate")]
        public DateTime ExpiryDate { get; set; }
        [JsonProperty("offlineGracePeriodDays")]
        public int OfflineGracePeriodDays { get; set; }
    }
    public class LicenseValidationRequest
    {
        [JsonProperty("licenseId")]
        public string LicenseId { get; set; }
        [JsonProperty("hwid")]
        public string HWID { get; set; }
    }
    public class LicenseValidationResponse
    {
        [JsonProperty("isValid")]
        public bool IsValid { get; set; }

        /// <summary>
        /// ExpiryDate is a non-nullable DateTime, so if the response leaves it out it keeps
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("expiryDate")]
        public DateTime ExpiryDate { get; set; }

        [JsonProperty("clientName")]
        public string ClientName { get; set; }
        [JsonProperty("offlineGracePeriodDays")]
        public int OfflineGracePeriodDays { get; set; }
    }
    /// <summary>
    /// None of these properties has a JSON attribute, so when serialized the keys match the
    /// property names.
    /// </summary>
    public class LocalLicenseData
    {
        public string LicenseId { get; set; }
        public string ClientName { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string HWID { get; set; }
        public int OfflineGracePeriodDays { get; set; }
    }
}
