/*
 * Stores plate records and an id counter in one JSON file. The constructor loads the file once,
 * and all reads then use the in-memory storageData. Each change rewrites the whole file through
 * Save. GetNextId hands out ids from the saved counter, but AddPlate takes whatever id the caller
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace BRARANIX.Properties
{
    public class PlateRecord
    {
        public string Plate { get; set; }
        public int Id { get; set; }
        public string ListType { get; set; }
    }

    public class PlateStorageData
    {
        public int LastUsedId { get; set; } = 0;
        public List<PlateRecord> Plates { get; set; } = new List<PlateRecord>();
    }


    public class PlateStorageManager
    {
        private readonly string filePath;
        private PlateStorageData storageData;

        public PlateStorageManager(string jsonFilePath)
        {
            filePath = jsonFilePath;
            Load();
        }

        private void Load()
        {
            if (System.IO.File.Exists(filePath))
            {
                string json = System.IO.File.ReadAllText(filePath);
                // If the file deserializes to null, for example when it is empty, the manager
                // starts with empty data instead.
                storageData = Newtonsoft.Json.JsonConvert.DeserializeObject<PlateStorageData>(json) ?? new PlateStorageData();
            }
            else
            {
                storageData = new PlateStorageData();
            }
        }

        private void Save()
        {
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(storageData, Newtonsoft.Json.Formatting.Indented);
            // Overwrites the entire file with indented JSON holding the counter and every plate.
            System.IO.File.WriteAllText(filePath, json);
        }

        public int GetNextId()
        {
            // The counter is saved before it is returned. If LastUsedId is 4, the call stores 5
            // and returns 5, and a fresh store returns 1 on its first call.
            storageData.LastUsedId++;
            Save();
            return storageData.LastUsedId;
        }
        public void AddPlate(string plate, int id, string listType)
        {
            // Duplicates are not rejected, so a later lookup by plate returns the earliest match
            // in insertion order.
            storageData.Plates.Add(new PlateRecord { Plate = plate, Id = id, ListType = listType });

            Save();
        }

        public PlateRecord GetPlateByNumber(string plate)
        {
            // The match is ordinal and ignores case, so "ab12" finds "AB12". The method returns
            // null when nothing matches.
            return storageData.Plates.Find(p => p.Plate.Equals(plate, StringComparison.OrdinalIgnoreCase));
        }

        public bool DeletePlateById(int id)
        {
            var plate = storageData.Plates.Find(p => p.Id == id);
            if (plate != null)
            {
                storageData.Plates.Remove(plate);
                Save();
                return true;
            }
            return false;
        }

        public void RemovePlate(string plate)
        {
            // Only the first case-insensitive match is removed. If there is no match, nothing is
            // removed or saved.
            var record = GetPlateByNumber(plate);
            if (record != null)
            {
                storageData.Plates.Remove(record);
                Save();
            }
        }

        public List<PlateRecord> GetAllPlates()
        {
            // The list is a copy, so adding or removing entries in it does not change storage, but
            // the PlateRecord objects in it are shared.
            return new List<PlateRecord>(storageData.Plates);
        }

    }
}
