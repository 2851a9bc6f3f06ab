/*
 * Saves one value as JSON to Saves/save.dat under Application.persistentDataPath and reads it
 * back. No part of the path depends on T, so every T shares the same file.
 */
using System;
using System.IO;
using UnityEngine;

public static class DataStore<T>
{
    #region Methods

    private const string parentFolderName = "Saves";
    private const string fileName = "save.dat";

    public static void Save(T data)
    {
        // Creates the Saves folder on the first save, because WriteAllText needs the directory to
        // exist.
        if (!Directory.Exists(GetParentFolderPath()))
        {
            Directory.CreateDirectory(GetParentFolderPath());
        }

        string json = JsonUtility.ToJson(data);
        File.WriteAllText(GetFileLocation(), json);
    }

    public static T Load()
    {
        T storedData = default(T);
        // With no file yet, Load returns default(T), which is null for a class such as Data.
        if (File.Exists(GetFileLocation()))
        {
            string json = File.ReadAllText(GetFileLocation());

            try
            {
                storedData = JsonUtility.FromJson<T>(json);
            }
            catch (ArgumentException)
            {
                storedData = default(T);
            }
        }

        return storedData;
    }

    private static string GetFileLocation()
    {
        return Path.Combine(GetParentFolderPath(), fileName);
    }

    private static string GetParentFolderPath()
    {
        return Path.Combine(Application.persistentDataPath, parentFolderName);
    }
    #endregion
}
