/*
 * Lets log calls pass an object that becomes indented JSON only when its ToString is called, which
 * NLog does only when the message is actually written. The generic wrapper holds the value, and
 * the shared formatter does the serialization.
 */
using System;
using Newtonsoft.Json;
using NLog;

namespace TrainNotifier
{
    public class LazyJsonizer<T> 
    {
        T Value;

        public LazyJsonizer(T value)
        {
            this.Value = value;
        }
        public override string ToString()
        {
            return LazyJsonizer.Instance.Format(null, Value, null);
        }
    }

    public class LazyJsonizer : IFormatProvider, ICustomFormatter
    {
        public static LazyJsonizer<T> Create<T>(T value)
        {
            return new LazyJsonizer<T>(value);
        }

        public static readonly LazyJsonizer Instance = new LazyJsonizer();

        /// <summary>
        /// Returns itself for every requested type, so it acts as its own formatter.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            return this;
        }

        /// <summary>
        /// Ignores the format string and the provider; the output is always indented JSON.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            try
            {
                return JsonConvert.SerializeObject(arg, Formatting.Indented);
            }
            catch (Exception ex)
            {
                // The exception message is returned instead of being thrown, so a failure to
                // serialize cannot break logging.
                return ex.Message;
            }
        }
    }
}
