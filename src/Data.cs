/*
 * A serializable score record that JsonUtility can save; Clone returns a new instance with the
 * same score.
 */
using System;

[Serializable]
public class Data: ICloneable
{
    #region Fields
    public int score;
    #endregion

    #region Methods

    public object Clone()
    {
        return new Data { score = this.score };
    }

    #endregion
}
