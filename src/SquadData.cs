/*
 * XML-serializable table of 32 entries, each with gun indices, float arrays and a time string. A
 * new SquadData has zeroed entries with null arrays, and GameData writes that as the default squad
 * file (type 1).
 */
using UnityEngine;
using System.Xml.Serialization;

public class SquadData {
  [XmlArray("SmDetails")]
    public smDetails[] _iSmDetails = new smDetails[32];
    public struct smDetails{
      public int currentGunIndex;
      public int primaryIndex;
      public int secondaryIndex;

      public float[] otherValues;
      public string TimeValue;
      public float[] equipItemValues;
    }
}
