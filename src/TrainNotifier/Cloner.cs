/*
 * Copies an object into another type by writing it as JSON with a serializer for the source type
 * and reading that JSON back with one for the target type, so members carry across by name.
 */
using System.IO;
using System.Runtime.Serialization.Json;

namespace TrainNotifier
{
    public class Cloner
    {
        public T2 DeepClone<T1, T2>(T1 obj)
        {
            DataContractJsonSerializer inSerializer = new DataContractJsonSerializer(typeof(T1));
            DataContractJsonSerializer outSerializer = new DataContractJsonSerializer(typeof(T2));

            using (MemoryStream memStream = new MemoryStream())
            {
                inSerializer.WriteObject(memStream, obj);
                // Rewind so the reader starts from the first byte that was written.
                memStream.Position = 0;
                return (T2)outSerializer.ReadObject(memStream);
            }
        }
    }
}
