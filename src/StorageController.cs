/*
 * Keeps one Data record in memory, loaded from DataStore in Awake or created with score 0. It
 * writes the record to disk only when the app loses focus or pauses, and only if SetData changed
 * it and the score is above 0. The getter and setter exchange clones, so callers can't change the
 * copy held here.
 */
using UnityEngine;

public class StorageController : MonoBehaviour
{
    #region Fields

    Data data;
    bool isDirty;

    #endregion

    #region Methods

    public void Awake()
    {
        isDirty = false;
        data = DataStore<Data>.Load();

        if (data == null)
        {
            InitializeStorage();
        }
    }

    void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            UpdateData();
        }
    }

    public void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            UpdateData();
        }
    }

    public Data GetData()
    {
        if (data == null)
        {
            Awake();
        }

        return (Data)data.Clone();
    }

    public void SetData(Data data)
    {
        isDirty = true;
        this.data = (Data)data.Clone();
    }

    private void InitializeStorage()
    {
        data = new Data
        {
            score = 0
        };
    }

    private void UpdateData()
    {
        if (isDirty && data != null)
        {
            if (data.score > 0)
            {
                DataStore<Data>.Save(data);
                isDirty = false;
            }
        }
    }

    #endregion
}
