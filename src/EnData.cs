/*
 * XML-serializable enemy stats table, one entry by default, with type, health, clip size and
 * damage all stored as floats; GameData uses it as type 3.
 */
using UnityEngine;
using System.Xml.Serialization;

public class EnData {
  [XmlArray("EnDetails")]
    public enDetails[] _iEnDetails = new enDetails[1];
    public struct enDetails{
      public float type;
      public float health;
      public float clipSize;
      public float damage;
    }
}
