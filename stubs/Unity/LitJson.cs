// Stands in for the JsonData value readers GetInt/GetLong/GetString that the game's copy of LitJson
// exposes publicly and that the LitJson package keeps behind IJsonWrapper.
using System;

namespace LitJson
{
    /// <summary>
    /// The value readers the scripts call on a JsonData. A value of another JSON type throws, so a
    /// reply with a wrong type fails BASE.fromJson.
    /// </summary>
    public static class JsonDataExtensions
    {
        /// <summary>
        /// A JSON integer as int. LitJson keeps integers past the int range as long; those are
        /// narrowed.
        /// </summary>
        public static int GetInt(this JsonData data)
        {
            return unchecked((int)data.GetLong());
        }

        /// <summary>
        /// A JSON integer as long, for the balances that can pass the int range.
        /// </summary>
        public static long GetLong(this JsonData data)
        {
            if (data.IsInt || data.IsLong)
            {
                return (long)data;
            }
            throw new InvalidCastException("JSON value is not an integer: " + data.ToJson());
        }

        /// <summary>
        /// A JSON string.
        /// </summary>
        public static string GetString(this JsonData data)
        {
            if (data.IsString)
            {
                return (string)data;
            }
            throw new InvalidCastException("JSON value is not a string: " + data.ToJson());
        }
    }
}
