/*
 * Turns a JSON string into an AdSourceData object, prepares it with InitNormalizedMap, stores it
 * in one static field and returns it. All five public methods run these same steps in the same
 * order with the same logging, so a change to one usually belongs in all five. Any exception
 * during parsing, preparation or debug logging is logged instead of thrown, and the caller gets
 * null.
 */
using System;
using Newtonsoft.Json;
using OPS.Obfuscator.Attribute;

namespace AdSdk
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class AdSourceLoader
    {
        /// <summary>
        /// All five methods share this field. It holds the object from whichever call last got as
        /// far as the assignment, and a call that fails before that point leaves the earlier object
        /// in place.
        /// </summary>
        private static AdSourceData currentAdSource;

        public static AdSourceData LoadAdSource(string json)
        {
			try
            {
				//以下为调试代码
				AdLogger.Debug(LocalizedStrings.Messages.AdSourceInput() + json);
				
                // Newtonsoft throws on malformed JSON and on a null argument. The literal JSON
                // null gives a null result, which makes the next line throw. Each of these cases
                // ends in the catch with a null return.
                var result = JsonConvert.DeserializeObject<AdSourceData>(json);
                // This runs before the object is stored, so the field never holds, and no caller
                // receives, an object whose normalized map was not built.
                result.InitNormalizedMap();
                // The field is assigned before the debug line below serializes it back to JSON.
                currentAdSource = result;
				//以下为调试代码
                AdLogger.Debug(LocalizedStrings.Messages.AdSourceParsed() + JsonConvert.SerializeObject(currentAdSource));

                // If the re-serialization in the debug log above throws, the field already holds
                // the new object but the method still returns null through the catch.
                return currentAdSource;
            }
            catch (Exception e)
            {
                AdLogger.Error(LocalizedStrings.Messages.AdSourceParseFailed() + e.Message);
                // Only one level of inner exception is logged; any deeper causes are not printed.
                if (e.InnerException != null)
                {
                    AdLogger.Error(LocalizedStrings.Messages.InnerExceptionPrefix() + e.InnerException.Message);
                }
            }
            // This line is reached only through the catch, so a null result always means that
            // parsing, preparation or logging failed.
            return null;
        }

        /// <summary>
        /// This method follows the same steps and failure handling as LoadAdSource, including the
        /// update to the shared field.
        /// </summary>
        public static AdSourceData ParseAdSource(string json)
        {
			try
            {
				//以下为调试代码
				AdLogger.Debug(LocalizedStrings.Messages.AdSourceInput() + json);
				
                var result = JsonConvert.DeserializeObject<AdSourceData>(json);
                result.InitNormalizedMap();
                currentAdSource = result;
				//以下为调试代码
                AdLogger.Debug(LocalizedStrings.Messages.AdSourceParsed() + JsonConvert.SerializeObject(currentAdSource));

                return currentAdSource;
            }
            catch (Exception e)
            {
                AdLogger.Error(LocalizedStrings.Messages.AdSourceParseFailed() + e.Message);
                if (e.InnerException != null)
                {
                    AdLogger.Error(LocalizedStrings.Messages.InnerExceptionPrefix() + e.InnerException.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// This method does the same as LoadAdSource, so a successful call here replaces the object
        /// stored by any of the other methods.
        /// </summary>
        public static AdSourceData ReadAdSource(string json)
        {
			try
            {
				//以下为调试代码
				AdLogger.Debug(LocalizedStrings.Messages.AdSourceInput() + json);
				
                var result = JsonConvert.DeserializeObject<AdSourceData>(json);
                result.InitNormalizedMap();
                currentAdSource = result;
				//以下为调试代码
                AdLogger.Debug(LocalizedStrings.Messages.AdSourceParsed() + JsonConvert.SerializeObject(currentAdSource));

                return currentAdSource;
            }
            catch (Exception e)
            {
                AdLogger.Error(LocalizedStrings.Messages.AdSourceParseFailed() + e.Message);
                if (e.InnerException != null)
                {
                    AdLogger.Error(LocalizedStrings.Messages.InnerExceptionPrefix() + e.InnerException.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// This method behaves the same as LoadAdSource: it deserializes, prepares, stores, logs
        /// and returns, or returns null on any exception.
        /// </summary>
        public static AdSourceData ImportAdSource(string json)
        {
			try
            {
				//以下为调试代码
				AdLogger.Debug(LocalizedStrings.Messages.AdSourceInput() + json);
				
                var result = JsonConvert.DeserializeObject<AdSourceData>(json);
                result.InitNormalizedMap();
                currentAdSource = result;
				//以下为调试代码
                AdLogger.Debug(LocalizedStrings.Messages.AdSourceParsed() + JsonConvert.SerializeObject(currentAdSource));

                return currentAdSource;
            }
            catch (Exception e)
            {
                AdLogger.Error(LocalizedStrings.Messages.AdSourceParseFailed() + e.Message);
                if (e.InnerException != null)
                {
                    AdLogger.Error(LocalizedStrings.Messages.InnerExceptionPrefix() + e.InnerException.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// This method is the same as LoadAdSource, and it is the fifth of the five writers of the
        /// shared field.
        /// </summary>
        public static AdSourceData FetchAdSource(string json)
        {
			try
            {
				//以下为调试代码
				AdLogger.Debug(LocalizedStrings.Messages.AdSourceInput() + json);
				
                var result = JsonConvert.DeserializeObject<AdSourceData>(json);
                result.InitNormalizedMap();
                currentAdSource = result;
				//以下为调试代码
                AdLogger.Debug(LocalizedStrings.Messages.AdSourceParsed() + JsonConvert.SerializeObject(currentAdSource));

                return currentAdSource;
            }
            catch (Exception e)
            {
                AdLogger.Error(LocalizedStrings.Messages.AdSourceParseFailed() + e.Message);
                if (e.InnerException != null)
                {
                    AdLogger.Error(LocalizedStrings.Messages.InnerExceptionPrefix() + e.InnerException.Message);
                }
            }
            // As in the other four methods, null comes only from the catch path, and the shared
            // field is left unchanged unless the failure happened after the assignment.
            return null;
        }
    }
}
