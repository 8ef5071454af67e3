/*
 * Stores a user's custom locations as a StringDictionary, serialized with BinaryFormatter into one
 * data file under the local application data folder. GetDataLocation makes sure the folder and an
 * empty file exist before a read or write opens it. GetLocations returns null for an empty file
 * and for serialization, security or file-not-found errors. It deserializes through a binder that
 * accepts four named types and rejects any other. SaveLocations writes the whole dictionary and
 * reports success as a bool.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;

namespace Cleaner.Handler
{
    internal static class CustomLocation
    {
        /// <summary>
        /// Set once when the class loads. Together with the folder below, it fixes where every read
        /// and write goes.
        /// </summary>
        private static string _location = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                                          "\\Cleaner\\custom.dat";

        private static string _locationDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
            "\\Cleaner";

        /// <summary>
        /// Maps type names to types during deserialization and ignores the assembly name. Any name
        /// outside the four listed raises a SerializationException, which GetLocations turns into
        /// null.
        /// </summary>
        private sealed class LocationsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof (StringDictionary).FullName) return typeof (StringDictionary);
                if (typeName == typeof (Hashtable).FullName) return typeof (Hashtable);
                if (typeName == typeof (IComparer).FullName) return typeof (IComparer);
                if (typeName == typeof (IEqualityComparer).FullName) return typeof (IEqualityComparer);
                throw new SerializationException("Unexpected type in custom locations data.");
            }
        }

        internal static StringDictionary GetLocations()

        {
            StringDictionary toReturn = null;

            // The file exists by now because GetDataLocation created it. OpenOrCreate with read
            // access only opens it.
            using (Stream stream = new FileStream(GetDataLocation(), FileMode.OpenOrCreate, FileAccess.Read))
            {
                try
                {
                    var formatter = new BinaryFormatter();
                    formatter.Binder = new LocationsBinder();
                    // An empty file, as on first use, is not an error; it returns null, the same
                    // as a failed read.
                    if (stream.Length <= 0)
                        return toReturn;

                    var obj = formatter.Deserialize(stream);
                    // A stored object of any other exact type falls through, and null is returned.
                    if (obj != null && obj.GetType() == typeof (StringDictionary))
                    {
                        toReturn = (StringDictionary) obj;
                        return toReturn;
                    }
                }
                catch (SerializationException)
                {
                    return null;
                }
                catch (SecurityException)
                {
                    return null;
                }
                catch (FileNotFoundException)
                {
                    return null;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Creates the folder and an empty file on first use, so callers can always open the path.
        /// The stream from File.Create is closed at once so the file is not held open.
        /// </summary>
        private static string GetDataLocation()
        {
            if (!Directory.Exists(_locationDir))
            {
                Directory.CreateDirectory(_locationDir);
            }
            if (!File.Exists(_location)) File.Create(_location).Close();
            return _location;
        }

        internal static bool SaveLocations(StringDictionary items)
        {
            // A null dictionary is refused without touching the file.
            if (items == null) return false;

            using (Stream stream = new FileStream(GetDataLocation(), FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                try
                {
                    var formatter = new BinaryFormatter();
                    // Writes from the start of the file. No binder is set here because a binder
                    // only affects reading.
                    formatter.Serialize(stream, items);
                    return true;
                }
                catch (SerializationException)
                {
                    return false;
                }
                catch (SecurityException)
                {
                    return false;
                }
                catch (FileNotFoundException)
                {
                    return false;
                }
            }
        }
    }
}
