/*
 * Stores save data as one text line and reads it back into groups and items. Writers call Prepare,
 * append with AddGroup, AddData and AddValue, then call Save. Readers call Load and walk mGroups,
 * whose DataGroup entries hold DataItem arrays of a name followed by its values. Groups start with
 * '|', items with '^' and each value with ':', so names and values must not contain these
 * characters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class Data
{
    public static List<DataGroup> mGroups = new List<DataGroup>();

    /// <summary>
    /// Every writer shares this buffer and only Prepare resets it, so one save must finish before
    /// the next begins.
    /// </summary>
    private static StringBuilder mData = new StringBuilder();

    public static void Prepare()
    {
        mData = new StringBuilder();
    }

    public static bool Load(string filename)
    {
        // mGroups is cleared even when the file is missing, so a failed Load leaves no groups from
        // an earlier read.
        filename = Application.persistentDataPath + "/" + filename;
        mGroups.Clear();

        if (File.Exists(filename) == true)
        {
            string[] groups;
            using (StreamReader stream = new StreamReader(filename))
            {
                // Only the first line is read, and RemoveEmptyEntries drops the empty piece before
                // the leading '|'. For example, |Careers^L1:1^L2:0|X gives the groups
                // Careers^L1:1^L2:0 and X.
                groups = (stream.ReadLine() ?? string.Empty).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            }

            foreach (string group in groups)
            {
                string[] data = group.Split(new char[] { '^' }, StringSplitOptions.RemoveEmptyEntries);

                if (data.Length > 0)
                {
                    mGroups.Add(new DataGroup(data));
                }
            }

            return true;
        }

        return false;
    }

    public static void Save(string filename)
    {
        StreamWriter stream = File.CreateText(Application.persistentDataPath + "/" + filename);

        if (stream != null)
        {
            // Every file ends with a group named X, which Load reads back as a group with no
            // items.
            AddGroup("X");
            stream.WriteLine(mData.ToString());
            stream.Close();
        }
        else
        {
            Debug.LogWarning("Data opening file: " + filename + ", for writing failed");
        }
    }

    public static void AddGroup(string name)
    {
        mData.Append("|" + name);
    }

    public static void AddData(string name)
    {
        mData.Append("^" + name);
    }

    public static void AddData(string name, string value)
    {
        mData.Append("^" + name + ":" + value);
    }

    public static void AddData(string name, int value)
    {
        mData.Append("^" + name + ":" + value.ToString());
    }

    public static void AddData(string name, int value1, int value2)
    {
        mData.Append("^" + name + ":" + value1.ToString() + ":" + value2.ToString());
    }

    public static void AddData(string name, string value1, int value2)
    {
        mData.Append("^" + name + ":" + value1 + ":" + value2.ToString());
    }

    public static void AddData(string name, int value1, int value2, int value3)
    {
        mData.Append("^" + name + ":" + value1.ToString() + ":" + value2.ToString() + ":" + value3.ToString());
    }

    public static void AddData(string name, float value)
    {
        mData.Append("^" + name + ":" + value.ToString());
    }

    public static void AddData(string name, bool value)
    {
        mData.Append("^" + name + ":" + (value == true ? "1" : "0"));
    }

    public static void AddData(string name, bool value1, bool value2)
    {
        mData.Append("^" + name + ":" + (value1 == true ? "1" : "0") + ":" + (value2 == true ? "1" : "0"));
    }

    public static void AddData(string name, bool value1, bool value2, bool value3)
    {
        mData.Append("^" + name + ":" + (value1 == true ? "1" : "0") + ":" + (value2 == true ? "1" : "0") + ":" + (value3 == true ? "1" : "0"));
    }

    /// <summary>
    /// Appends one more ':' value to the item most recently started by AddData.
    /// </summary>
    public static void AddValue(int value)
    {
        mData.Append(":" + value.ToString());
    }

    public static void AddValue(bool value)
    {
        mData.Append(":" + (value == true ? "1" : "0"));
    }
}

public class DataGroup
{
    public string        mName;
    public List<DataItem> mItems = new List<DataItem>();

    public DataGroup(string[] group)
    {
        mName = group[0];

        for (int j = 1; j < group.Length; j++)
        {
            // Empty fields are dropped, so a value written as an empty string reads back as
            // missing and the values after it shift down one index.
            string[] data = group[j].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

            if (data.Length > 0)
            {
                mItems.Add(new DataItem(data));
            }
        }
    }
}

public class DataItem
{
    public string[] mData;

    public DataItem(string[] data)
    {
        mData = data;
    }

    public string GetName()
    {
        return mData[0];
    }

    public int GetCount()
    {
        return mData.Length - 1;
    }

    public string GetString(int index)
    {
        // Index 0 is the first value after the name. An out-of-range index gives an empty string,
        // 0, 0 or false from these getters.
        index++;

        if (index >= mData.Length)
        {
            return string.Empty;
        }

        return mData[index];
    }

    public int GetInt(int index)
    {
        index++;

        if (index >= mData.Length)
        {
            return 0;
        }

        int result = 0;
        // A failed parse leaves 0.
        int.TryParse(mData[index], out result);

        return result;
    }

    public float GetFloat(int index)
    {
        index++;

        if (index >= mData.Length)
        {
            return 0;
        }

        float result = 0;
        float.TryParse(mData[index], out result);

        return result;
    }

    public bool GetBool(int index)
    {
        index++;

        if (index >= mData.Length)
        {
            return false;
        }

        // Only "1" counts as true, matching what AddData writes.
        return mData[index] == "1" ? true : false;
    }
}
