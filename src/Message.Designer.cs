namespace BRARANIX {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Message {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Message() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BRARANIX.Message", typeof(Message).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string _1 {
            get {
                return ResourceManager.GetString("1", resourceCulture);
            }
        }
        
        internal static string add1 {
            get {
                return ResourceManager.GetString("add1", resourceCulture);
            }
        }
        
        internal static string add10 {
            get {
                return ResourceManager.GetString("add10", resourceCulture);
            }
        }
        
        internal static string add11 {
            get {
                return ResourceManager.GetString("add11", resourceCulture);
            }
        }
        
        internal static string add12 {
            get {
                return ResourceManager.GetString("add12", resourceCulture);
            }
        }
        
        internal static string add13 {
            get {
                return ResourceManager.GetString("add13", resourceCulture);
            }
        }
        
        internal static string add15 {
            get {
                return ResourceManager.GetString("add15", resourceCulture);
            }
        }
        
        internal static string add16 {
            get {
                return ResourceManager.GetString("add16", resourceCulture);
            }
        }
        
        internal static string add17 {
            get {
                return ResourceManager.GetString("add17", resourceCulture);
            }
        }
        
        internal static string add19 {
            get {
                return ResourceManager.GetString("add19", resourceCulture);
            }
        }
        
        internal static string add20 {
            get {
                return ResourceManager.GetString("add20", resourceCulture);
            }
        }
        
        internal static string add21 {
            get {
                return ResourceManager.GetString("add21", resourceCulture);
            }
        }
        
        internal static string add23 {
            get {
                return ResourceManager.GetString("add23", resourceCulture);
            }
        }
        
        internal static string add24 {
            get {
                return ResourceManager.GetString("add24", resourceCulture);
            }
        }
        
        internal static string add25 {
            get {
                return ResourceManager.GetString("add25", resourceCulture);
            }
        }
        
        internal static string add27 {
            get {
                return ResourceManager.GetString("add27", resourceCulture);
            }
        }
        
        internal static string add29 {
            get {
                return ResourceManager.GetString("add29", resourceCulture);
            }
        }
        
        internal static string add3 {
            get {
                return ResourceManager.GetString("add3", resourceCulture);
            }
        }
        
        internal static string add31 {
            get {
                return ResourceManager.GetString("add31", resourceCulture);
            }
        }
        
        internal static string add32 {
            get {
                return ResourceManager.GetString("add32", resourceCulture);
            }
        }
        
        internal static string add33 {
            get {
                return ResourceManager.GetString("add33", resourceCulture);
            }
        }
        
        internal static string add34 {
            get {
                return ResourceManager.GetString("add34", resourceCulture);
            }
        }
        
        internal static string add35 {
            get {
                return ResourceManager.GetString("add35", resourceCulture);
            }
        }
        
        internal static string add36 {
            get {
                return ResourceManager.GetString("add36", resourceCulture);
            }
        }
        
        internal static string add37 {
            get {
                return ResourceManager.GetString("add37", resourceCulture);
            }
        }
        
        internal static string add39 {
            get {
                return ResourceManager.GetString("add39", resourceCulture);
            }
        }
        
        internal static string add40 {
            get {
                return ResourceManager.GetString("add40", resourceCulture);
            }
        }
        
        internal static string add41 {
            get {
                return ResourceManager.GetString("add41", resourceCulture);
            }
        }
        
        internal static string add43 {
            get {
                return ResourceManager.GetString("add43", resourceCulture);
            }
        }
        
        internal static string add44 {
            get {
                return ResourceManager.GetString("add44", resourceCulture);
            }
        }
        
        internal static string add45 {
            get {
                return ResourceManager.GetString("add45", resourceCulture);
            }
        }
        
        internal static string add47 {
            get {
                return ResourceManager.GetString("add47", resourceCulture);
            }
        }
        
        internal static string add49 {
            get {
                return ResourceManager.GetString("add49", resourceCulture);
            }
        }
        
        internal static string add5 {
            get {
                return ResourceManager.GetString("add5", resourceCulture);
            }
        }
        
        internal static string add50 {
            get {
                return ResourceManager.GetString("add50", resourceCulture);
            }
        }
        
        internal static string add51 {
            get {
                return ResourceManager.GetString("add51", resourceCulture);
            }
        }
        
        internal static string add53 {
            get {
                return ResourceManager.GetString("add53", resourceCulture);
            }
        }
        
        internal static string add54 {
            get {
                return ResourceManager.GetString("add54", resourceCulture);
            }
        }
        
        internal static string add56 {
            get {
                return ResourceManager.GetString("add56", resourceCulture);
            }
        }
        
        internal static string add58 {
            get {
                return ResourceManager.GetString("add58", resourceCulture);
            }
        }
        
        internal static string add60 {
            get {
                return ResourceManager.GetString("add60", resourceCulture);
            }
        }
        
        internal static string add61 {
            get {
                return ResourceManager.GetString("add61", resourceCulture);
            }
        }
        
        internal static string add62 {
            get {
                return ResourceManager.GetString("add62", resourceCulture);
            }
        }
        
        internal static string add63 {
            get {
                return ResourceManager.GetString("add63", resourceCulture);
            }
        }
        
        internal static string add64 {
            get {
                return ResourceManager.GetString("add64", resourceCulture);
            }
        }
        
        internal static string add66 {
            get {
                return ResourceManager.GetString("add66", resourceCulture);
            }
        }

        internal static string add68 {
            get {
                return ResourceManager.GetString("add68", resourceCulture);
            }
        }
        
        internal static string add69 {
            get {
                return ResourceManager.GetString("add69", resourceCulture);
            }
        }
        
        internal static string add7 {
            get {
                return ResourceManager.GetString("add7", resourceCulture);
            }
        }
        
        internal static string add70 {
            get {
                return ResourceManager.GetString("add70", resourceCulture);
            }
        }
        
        internal static string add71 {
            get {
                return ResourceManager.GetString("add71", resourceCulture);
            }
        }

        internal static string add72 {
            get {
                return ResourceManager.GetString("add72", resourceCulture);
            }
        }
        
        internal static string add73 {
            get {
                return ResourceManager.GetString("add73", resourceCulture);
            }
        }
        
        internal static string add74 {
            get {
                return ResourceManager.GetString("add74", resourceCulture);
            }
        }
        
        internal static string add75 {
            get {
                return ResourceManager.GetString("add75", resourceCulture);
            }
        }
        
        internal static string add76 {
            get {
                return ResourceManager.GetString("add76", resourceCulture);
            }
        }
        
        internal static string add77 {
            get {
                return ResourceManager.GetString("add77", resourceCulture);
            }
        }
        
        internal static string add78 {
            get {
                return ResourceManager.GetString("add78", resourceCulture);
            }
        }
        
        internal static string add79 {
            get {
                return ResourceManager.GetString("add79", resourceCulture);
            }
        }

        internal static string add80 {
            get {
                return ResourceManager.GetString("add80", resourceCulture);
            }
        }

        internal static string add81 {
            get {
                return ResourceManager.GetString("add81", resourceCulture);
            }
        }

        internal static string add82 {
            get {
                return ResourceManager.GetString("add82", resourceCulture);
            }
        }

        internal static string add83 {
            get {
                return ResourceManager.GetString("add83", resourceCulture);
            }
        }

        internal static string add9 {
            get {
                return ResourceManager.GetString("add9", resourceCulture);
            }
        }
        
        internal static string Anpr {
            get {
                return ResourceManager.GetString("Anpr", resourceCulture);
            }
        }
        
        internal static string Anpr1 {
            get {
                return ResourceManager.GetString("Anpr1", resourceCulture);
            }
        }
        
        internal static string Approach {
            get {
                return ResourceManager.GetString("Approach", resourceCulture);
            }
        }
        
        internal static string Archives {
            get {
                return ResourceManager.GetString("Archives", resourceCulture);
            }
        }
        
        internal static string Cannot_added {
            get {
                return ResourceManager.GetString("Cannot_added", resourceCulture);
            }
        }
        
        internal static string Cannot_Added1 {
            get {
                return ResourceManager.GetString("Cannot_Added1", resourceCulture);
            }
        }

        internal static string clear {
            get {
                return ResourceManager.GetString("clear", resourceCulture);
            }
        }
        
        internal static string clear1 {
            get {
                return ResourceManager.GetString("clear1", resourceCulture);
            }
        }
        
        internal static string clear2 {
            get {
                return ResourceManager.GetString("clear2", resourceCulture);
            }
        }
        
        internal static string clear3 {
            get {
                return ResourceManager.GetString("clear3", resourceCulture);
            }
        }

        internal static string clear4 {
            get {
                return ResourceManager.GetString("clear4", resourceCulture);
            }
        }
        
        internal static string clear5 {
            get {
                return ResourceManager.GetString("clear5", resourceCulture);
            }
        }
        
        internal static string clear6 {
            get {
                return ResourceManager.GetString("clear6", resourceCulture);
            }
        }
        
        internal static string clear7 {
            get {
                return ResourceManager.GetString("clear7", resourceCulture);
            }
        }
        
        internal static string clear8 {
            get {
                return ResourceManager.GetString("clear8", resourceCulture);
            }
        }
        
        internal static string count {
            get {
                return ResourceManager.GetString("count", resourceCulture);
            }
        }
        
        internal static string Date_and_direction {
            get {
                return ResourceManager.GetString("Date_and_direction", resourceCulture);
            }
        }
        
        internal static string Date_only {
            get {
                return ResourceManager.GetString("Date_only", resourceCulture);
            }
        }
        
        internal static string Direction_only {
            get {
                return ResourceManager.GetString("Direction_only", resourceCulture);
            }
        }
        
        internal static string Error_SearchFailed {
            get {
                return ResourceManager.GetString("Error_SearchFailed", resourceCulture);
            }
        }
        
        internal static string Error_Title {
            get {
                return ResourceManager.GetString("Error_Title", resourceCulture);
            }
        }
        
        internal static string error1 {
            get {
                return ResourceManager.GetString("error1", resourceCulture);
            }
        }

        internal static string excel1 {
            get {
                return ResourceManager.GetString("excel1", resourceCulture);
            }
        }
        
        internal static string excel2 {
            get {
                return ResourceManager.GetString("excel2", resourceCulture);
            }
        }
        
        internal static string excel3 {
            get {
                return ResourceManager.GetString("excel3", resourceCulture);
            }
        }
        
        internal static string excel5 {
            get {
                return ResourceManager.GetString("excel5", resourceCulture);
            }
        }
        
        internal static string excel6 {
            get {
                return ResourceManager.GetString("excel6", resourceCulture);
            }
        }
        
        internal static string excel8 {
            get {
                return ResourceManager.GetString("excel8", resourceCulture);
            }
        }
        
        internal static string Export_FullOrPage_Message {
            get {
                return ResourceManager.GetString("Export_FullOrPage_Message", resourceCulture);
            }
        }
        
        internal static string Export_Title {
            get {
                return ResourceManager.GetString("Export_Title", resourceCulture);
            }
        }
        
        internal static string Grid_Col_BeginTime {
            get {
                return ResourceManager.GetString("Grid_Col_BeginTime", resourceCulture);
            }
        }
        
        internal static string Grid_Col_CancelTime {
            get {
                return ResourceManager.GetString("Grid_Col_CancelTime", resourceCulture);
            }
        }
        
        internal static string Grid_Col_Capture {
            get {
                return ResourceManager.GetString("Grid_Col_Capture", resourceCulture);
            }
        }
        
        internal static string Grid_Col_CaptureDirection1 {
            get {
                return ResourceManager.GetString("Grid_Col_CaptureDirection1", resourceCulture);
            }
        }

        internal static string Grid_Col_EventType {
            get {
                return ResourceManager.GetString("Grid_Col_EventType", resourceCulture);
            }
        }
        
        internal static string Grid_Col_EventType1 {
            get {
                return ResourceManager.GetString("Grid_Col_EventType1", resourceCulture);
            }
        }
        
        internal static string Grid_Col_Name {
            get {
                return ResourceManager.GetString("Grid_Col_Name", resourceCulture);
            }
        }
        
        internal static string Grid_Col_No {
            get {
                return ResourceManager.GetString("Grid_Col_No", resourceCulture);
            }
        }
        
        internal static string Grid_Col_No1 {
            get {
                return ResourceManager.GetString("Grid_Col_No1", resourceCulture);
            }
        }
        
        internal static string Grid_Col_Phone {
            get {
                return ResourceManager.GetString("Grid_Col_Phone", resourceCulture);
            }
        }
        
        internal static string Grid_Col_PlateNumber {
            get {
                return ResourceManager.GetString("Grid_Col_PlateNumber", resourceCulture);
            }
        }
        
        internal static string Grid_Col_PlateNumber1 {
            get {
                return ResourceManager.GetString("Grid_Col_PlateNumber1", resourceCulture);
            }
        }
        
        internal static string Grid_Col_PlateNumber12 {
            get {
                return ResourceManager.GetString("Grid_Col_PlateNumber12", resourceCulture);
            }
        }
        
        internal static string Grid_Col_Region {
            get {
                return ResourceManager.GetString("Grid_Col_Region", resourceCulture);
            }
        }
        
        internal static string Grid_Col_Region1 {
            get {
                return ResourceManager.GetString("Grid_Col_Region1", resourceCulture);
            }
        }
        
        internal static string Grid_Col_ReportDate {
            get {
                return ResourceManager.GetString("Grid_Col_ReportDate", resourceCulture);
            }
        }
        
        internal static string Grid_Col_SnapshotTime {
            get {
                return ResourceManager.GetString("Grid_Col_SnapshotTime", resourceCulture);
            }
        }
        
        internal static string Grid_Col_SnapshotTime1 {
            get {
                return ResourceManager.GetString("Grid_Col_SnapshotTime1", resourceCulture);
            }
        }
        
        internal static string Grid_Col_Status {
            get {
                return ResourceManager.GetString("Grid_Col_Status", resourceCulture);
            }
        }
        
        internal static string Grid_Col_VehicleColor {
            get {
                return ResourceManager.GetString("Grid_Col_VehicleColor", resourceCulture);
            }
        }

        internal static string Grid_Col_VehicleColor1 {
            get {
                return ResourceManager.GetString("Grid_Col_VehicleColor1", resourceCulture);
            }
        }
        
        internal static string Grid_Col_VehicleCount {
            get {
                return ResourceManager.GetString("Grid_Col_VehicleCount", resourceCulture);
            }
        }
        
        internal static string Grid_Col_VehicleType {
            get {
                return ResourceManager.GetString("Grid_Col_VehicleType", resourceCulture);
            }
        }
        
        internal static string Grid_Col_VehicleType1 {
            get {
                return ResourceManager.GetString("Grid_Col_VehicleType1", resourceCulture);
            }
        }
        
        internal static string hash1 {
            get {
                return ResourceManager.GetString("hash1", resourceCulture);
            }
        }
        
        internal static string hash2 {
            get {
                return ResourceManager.GetString("hash2", resourceCulture);
            }
        }
        
        internal static string hash3 {
            get {
                return ResourceManager.GetString("hash3", resourceCulture);
            }
        }
        
        internal static string Label_PageInfo {
            get {
                return ResourceManager.GetString("Label_PageInfo", resourceCulture);
            }
        }
        
        internal static string Leave {
            get {
                return ResourceManager.GetString("Leave", resourceCulture);
            }
        }
        
        internal static string License_AccessDenied {
            get {
                return ResourceManager.GetString("License_AccessDenied", resourceCulture);
            }
        }
        
        internal static string License_AccessDeniedMsg {
            get {
                return ResourceManager.GetString("License_AccessDeniedMsg", resourceCulture);
            }
        }
        
        internal static string License_Activated {
            get {
                return ResourceManager.GetString("License_Activated", resourceCulture);
            }
        }
        
        internal static string License_Corrupted {
            get {
                return ResourceManager.GetString("License_Corrupted", resourceCulture);
            }
        }
        
        internal static string License_ErrorTitle {
            get {
                return ResourceManager.GetString("License_ErrorTitle", resourceCulture);
            }
        }
        
        internal static string License_Expired {
            get {
                return ResourceManager.GetString("License_Expired", resourceCulture);
            }
        }
        
        internal static string License_FileNotFound {
            get {
                return ResourceManager.GetString("License_FileNotFound", resourceCulture);
            }
        }
        
        internal static string License_HwidMismatch {
            get {
                return ResourceManager.GetString("License_HwidMismatch", resourceCulture);
            }
        }
        
        internal static string License_InvalidFormat {
            get {
                return ResourceManager.GetString("License_InvalidFormat", resourceCulture);
            }
        }
        
        internal static string License_IOError {
            get {
                return ResourceManager.GetString("License_IOError", resourceCulture);
            }
        }
        
        internal static string License_IOErrorMsg {
            get {
                return ResourceManager.GetString("License_IOErrorMsg", resourceCulture);
            }
        }
        
        internal static string License_NotActivated {
            get {
                return ResourceManager.GetString("License_NotActivated", resourceCulture);
            }
        }
        
        internal static string License_NotChecked {
            get {
                return ResourceManager.GetString("License_NotChecked", resourceCulture);
            }
        }
        
        internal static string License_UnknownError {
            get {
                return ResourceManager.GetString("License_UnknownError", resourceCulture);
            }
        }
        
        internal static string Live {
            get {
                return ResourceManager.GetString("Live", resourceCulture);
            }
        }
        
        internal static string Main {
            get {
                return ResourceManager.GetString("Main", resourceCulture);
            }
        }
        
        internal static string NoDataLabel {
            get {
                return ResourceManager.GetString("NoDataLabel", resourceCulture);
            }
        }
        
        internal static string record {
            get {
                return ResourceManager.GetString("record", resourceCulture);
            }
        }
        
        internal static string Region_Alanpar {
            get {
                return ResourceManager.GetString("Region_Alanpar", resourceCulture);
            }
        }
        
        internal static string Region_All_Regions {
            get {
                return ResourceManager.GetString("Region_All_Regions", resourceCulture);
            }
        }
        
        internal static string Region_Almuthanna {
            get {
                return ResourceManager.GetString("Region_Almuthanna", resourceCulture);
            }
        }
        
        internal static string Region_Alqadisyyah {
            get {
                return ResourceManager.GetString("Region_Alqadisyyah", resourceCulture);
            }
        }
        
        internal static string Region_Babylon {
            get {
                return ResourceManager.GetString("Region_Babylon", resourceCulture);
            }
        }
        
        internal static string Region_Baghdad {
            get {
                return ResourceManager.GetString("Region_Baghdad", resourceCulture);
            }
        }
        
        internal static string Region_Basra {
            get {
                return ResourceManager.GetString("Region_Basra", resourceCulture);
            }
        }
        
        internal static string Region_Dhiqar {
            get {
                return ResourceManager.GetString("Region_Dhiqar", resourceCulture);
            }
        }
        
        internal static string Region_Diyala {
            get {
                return ResourceManager.GetString("Region_Diyala", resourceCulture);
            }
        }
        
        internal static string Region_Dohuk {
            get {
                return ResourceManager.GetString("Region_Dohuk", resourceCulture);
            }
        }
        
        internal static string Region_Erbil {
            get {
                return ResourceManager.GetString("Region_Erbil", resourceCulture);
            }
        }
        
        internal static string Region_Halabja {
            get {
                return ResourceManager.GetString("Region_Halabja", resourceCulture);
            }
        }
        
        internal static string Region_Karbala {
            get {
                return ResourceManager.GetString("Region_Karbala", resourceCulture);
            }
        }
        
        internal static string Region_Kirkuk {
            get {
                return ResourceManager.GetString("Region_Kirkuk", resourceCulture);
            }
        }
        
        internal static string Region_Maysan {
            get {
                return ResourceManager.GetString("Region_Maysan", resourceCulture);
            }
        }
        
        internal static string Region_Najaf {
            get {
                return ResourceManager.GetString("Region_Najaf", resourceCulture);
            }
        }
        
        internal static string Region_Ninawa {
            get {
                return ResourceManager.GetString("Region_Ninawa", resourceCulture);
            }
        }
        
        internal static string Region_Saladin {
            get {
                return ResourceManager.GetString("Region_Saladin", resourceCulture);
            }
        }
        
        internal static string Region_Sulaymaniyah {
            get {
                return ResourceManager.GetString("Region_Sulaymaniyah", resourceCulture);
            }
        }
        
        internal static string Region_Unknown {
            get {
                return ResourceManager.GetString("Region_Unknown", resourceCulture);
            }
        }
        
        internal static string Region_Wasit {
            get {
                return ResourceManager.GetString("Region_Wasit", resourceCulture);
            }
        }

        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        internal static string Search_Results_Too_Many_Message {
            get {
                return ResourceManager.GetString("Search_Results_Too_Many_Message", resourceCulture);
            }
        }
        
        internal static string Search_Results_Too_Many_Title {
            get {
                return ResourceManager.GetString("Search_Results_Too_Many_Title", resourceCulture);
            }
        }

        internal static string Search_Results_Total_Count {
            get {
                return ResourceManager.GetString("Search_Results_Total_Count", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string snap {
            get {
                return ResourceManager.GetString("snap", resourceCulture);
            }
        }
        
        internal static string snap2 {
            get {
                return ResourceManager.GetString("snap2", resourceCulture);
            }
        }
        
        internal static string snap3 {
            get {
                return ResourceManager.GetString("snap3", resourceCulture);
            }
        }
        
        internal static string snap4 {
            get {
                return ResourceManager.GetString("snap4", resourceCulture);
            }
        }
        
        internal static string snap5 {
            get {
                return ResourceManager.GetString("snap5", resourceCulture);
            }
        }
        
        internal static string success1 {
            get {
                return ResourceManager.GetString("success1", resourceCulture);
            }
        }
        
        internal static string Trial_Active_Remaining {
            get {
                return ResourceManager.GetString("Trial_Active_Remaining", resourceCulture);
            }
        }
        
        internal static string Trial_Expired {
            get {
                return ResourceManager.GetString("Trial_Expired", resourceCulture);
            }
        }
        
        internal static string Trial_NotYetActivated {
            get {
                return ResourceManager.GetString("Trial_NotYetActivated", resourceCulture);
            }
        }
        
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        internal static string WarningMessage {
            get {
                return ResourceManager.GetString("WarningMessage", resourceCulture);
            }
        }
    }
}
