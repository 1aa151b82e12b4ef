using System.Collections.Generic;

/// <summary>
/// Process-wide store of objects by key. GlobalVariables.GetUINFO reads "UINFO" from it.
/// </summary>
public class DataStorage
{
    private static DataStorage mInstance;

    private readonly Dictionary<string, object> mItems = new Dictionary<string, object>();

    public static DataStorage getInstance()
    {
        if (mInstance == null)
        {
            mInstance = new DataStorage();
        }
        return mInstance;
    }

    /// <summary>
    /// Puts the object stored under key in value, or null when nothing is stored there.
    /// </summary>
    public void Get(string key, ref object value)
    {
        object stored;
        mItems.TryGetValue(key, out stored);
        value = stored;
    }
}
