/*
 * Holds one serializable fact string, which pathway and project records keep in lists that
 * JsonUtility can fill.
 */
using System;

[Serializable]
public class FunFactData
{
    public string Fact;

    public FunFactData() 
    {
        Fact = "Fact";
    }

    public FunFactData(string fact) 
    {
        Fact = fact;
    }

    public void DebugData()
    {
        UnityEngine.Debug.LogFormat("Fact: {0}", Fact);
    }

}
