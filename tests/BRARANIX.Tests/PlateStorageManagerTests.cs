using System;
using System.IO;
using System.Linq;
using BRARANIX.Properties;
using Xunit;

namespace BRARANIX.Tests
{
    public sealed class PlateStorageManagerTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "plates-" + Guid.NewGuid() + ".json");

        public void Dispose()
        {
            File.Delete(path);
        }

        private static string Plates(PlateStorageManager store) =>
            string.Join(",", store.GetAllPlates().Select(p => $"{p.Id}:{p.Plate}:{p.ListType}"));

        [Fact]
        public void IssuedIdsAreNotReusedAfterARestart()
        {
            var store = new PlateStorageManager(path);
            Assert.Equal((1, 2), (store.GetNextId(), store.GetNextId()));

            Assert.Equal(3, new PlateStorageManager(path).GetNextId());
        }

        [Fact]
        public void AddedPlatesAreKeptAndFoundIgnoringCase()
        {
            var store = new PlateStorageManager(path);
            store.AddPlate("ABC123", store.GetNextId(), "Black");
            store.AddPlate("XYZ9", store.GetNextId(), "White");

            var restarted = new PlateStorageManager(path);
            Assert.Equal("1:ABC123:Black,2:XYZ9:White", Plates(restarted));
            Assert.Equal(1, restarted.GetPlateByNumber("abc123").Id);
            Assert.Null(restarted.GetPlateByNumber("ABC12"));
        }

        [Fact]
        public void DeleteByIdAndRemoveByPlateTakeOneRecordAndKeepTheRest()
        {
            var store = new PlateStorageManager(path);
            store.AddPlate("AAA", 1, "Black");
            store.AddPlate("aaa", 2, "White");
            store.AddPlate("BBB", 3, "Black");

            store.RemovePlate("Aaa");
            Assert.Equal((true, false), (store.DeletePlateById(3), store.DeletePlateById(3)));
            store.RemovePlate("CCC");

            Assert.Equal("2:aaa:White", Plates(new PlateStorageManager(path)));
        }

        [Fact]
        public void AnEmptyFileIsAnEmptyStore()
        {
            File.WriteAllText(path, "");
            var store = new PlateStorageManager(path);

            Assert.Empty(store.GetAllPlates());
            Assert.Null(store.GetPlateByNumber("ABC123"));
            Assert.Equal(1, store.GetNextId());
        }
    }
}
