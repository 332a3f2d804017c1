namespace Lorlatra.TfsSpotlight.Core.Services
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Xml.Serialization;

    using StructureMap;

    using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

    using Lorlatra.Common;

    /// <summary>
    /// wszelkie zarz¹dzanie isolated storage
    /// </summary>
    [Author("Jane Doe")]
    [Pluggable("IsolatedStorageService")]
    public class IsolatedStorageService : IIsolatedStorageService 
    {
        private readonly ILogger _logger;

        public IsolatedStorageService(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Writes entity as XML into the per-user, per-assembly isolated store; FileMode.Create
        /// replaces any existing file of that name.
        /// </summary>
        public void Save<T>(T entity, string fileName)
        {
            var userStoreForApplication = IsolatedStorageFile.GetUserStoreForAssembly();
            
            // Any failure, including a type XmlSerializer cannot handle, is logged and swallowed,
            // so callers get no sign the save did not happen. The entity is serialized before the
            // file is opened, so a failed serialization leaves the old file as it was.
            try
            {
                var buffer = new MemoryStream();
                var serializer = new XmlSerializer(typeof(T));

                serializer.Serialize(buffer, entity);

                using (var iStream = new IsolatedStorageFileStream(fileName, FileMode.Create, userStoreForApplication))
                {
                    buffer.WriteTo(iStream);
                }
            }
            catch (Exception exception)
            {
                _logger.WriteException(exception);
            }
            finally
            {
                // The store is closed on every path, after the stream's using block has already
                // disposed the stream.
                userStoreForApplication.Close();
            }
        }

        /// <summary>
        /// Returns default(T) when the file is missing or cannot be deserialized; the exception is
        /// logged, not rethrown.
        /// </summary>
        public T Load<T>(string fileName)
        {
            var userStoreForApplication = IsolatedStorageFile.GetUserStoreForAssembly();
            
            try
            {
                using (var iStream = new IsolatedStorageFileStream(fileName, FileMode.Open, userStoreForApplication))
                {
                    var serializer = new XmlSerializer(typeof(T));

                    return (T)serializer.Deserialize(iStream);
                }
            }
            catch (Exception exception)
            {
                _logger.WriteException(exception);
            }
            finally
            {
                userStoreForApplication.Close();
            }

            return default(T);
        }
    }
}
