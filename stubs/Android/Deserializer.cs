// Stands for Xamarin.Forms' Android property store: Application.Properties kept in a file in the app's storage,
// written with DataContractSerializer over Dictionary<string, object>; a value it cannot serialize fails the save.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class Deserializer : IDeserializer
    {
        static string StoreFile => Path.Combine(AppDataStore.Folder, "PropertyStore.forms");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = new Dictionary<string, object>();
            if (File.Exists(StoreFile))
            {
                using (var stream = File.OpenRead(StoreFile))
                {
                    // A file that does not read back as the dictionary throws here, whereas
                    // Xamarin.Forms' Android deserializer catches that error and logs it.
                    properties = (Dictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(stream);
                }
            }
            return Task.FromResult(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            using (var buffer = new MemoryStream())
            {
                try
                {
                    new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(buffer, new Dictionary<string, object>(properties));
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Application.Properties not saved: " + e.Message, "Xamarin.Forms");
                    return Task.CompletedTask;
                }
                File.WriteAllBytes(StoreFile, buffer.ToArray());
            }
            return Task.CompletedTask;
        }
    }
}
