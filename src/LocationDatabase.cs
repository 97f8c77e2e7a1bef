/*
 * Keeps a list of MyLocation objects in one binary file in the Personal folder, named from the
 * given name plus ".bin". The constructor seeds a missing file with an empty list. After that,
 * each call reopens the file. Reads deserialize the whole list, and AddLocation reads the list,
 * appends to it, and writes the whole list back.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Environment = System.Environment;

#endregion

namespace RulerLevelCompass.Classes
{
    internal class LocationDatabase
    {
        public LocationDatabase(string databaseFileName)
        {
            binaryFormatter = new BinaryFormatter();
            filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                databaseFileName + ".bin");

            InitializeDatabaseSource();
        }

        private void InitializeDatabaseSource()
        {
            // Creating the file here lets GetLocationsList open it with FileMode.Open, which
            // throws for a missing file.
            if (!File.Exists(filePath))
            {
                using (Stream stream = new FileStream(filePath, FileMode.OpenOrCreate))
                {
                    binaryFormatter.Serialize(stream, new List<MyLocation>());
                }
            }
        }

        public List<MyLocation> GetLocationsList()
        {
            using (Stream stream = new FileStream(filePath, FileMode.Open))
            {
                // A zero-length file is returned as an empty list instead of being passed to
                // Deserialize.
                if (stream.Length == 0)
                    return new List<MyLocation>();

                return (List<MyLocation>) binaryFormatter.Deserialize(stream);
            }
        }

        public void SaveLocationList(List<MyLocation> locationsList)
        {
            using (Stream stream = new FileStream(filePath, FileMode.OpenOrCreate))
            {
                binaryFormatter.Serialize(stream, locationsList);
            }
        }

        public void AddLocation(MyLocation location)
        {
            if (location == null)
            {
                throw new ArgumentNullException("Null can't be passed as parameter.");
            }

            var currentLocations = GetLocationsList();
            // Nothing checks for duplicates, so adding the same location twice stores it twice.
            currentLocations.Add(location);

            SaveLocationList(currentLocations);
        }

        private readonly BinaryFormatter binaryFormatter;
        private readonly string filePath;
    }
}
