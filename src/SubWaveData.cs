/*
 * XML-serializable table of 8 sub-wave entries with gun indices and a float array; GameData saves
 * it as type 7 and returns a fresh zeroed instance, without writing a file, when its file is
 * missing.
 */
using UnityEngine;
using System.Xml.Serialization;

public class SubWaveData {
  [XmlArray("subWaveDetailsDetails")]
    public subWaveDetails[] _isubWaveDetailsDetails = new subWaveDetails[8];
    public struct subWaveDetails{
      public int currentGunIndex;
      public int primaryIndex;
      public int secondaryIndex;

      public float[] otherValues;
    }
}
