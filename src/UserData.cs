/*
 * XML-serializable gun settings kept in one GunDetails struct under the element "GunDetails";
 * GameData reads and writes it as type 0 in GunData.xml.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

public class UserData {
  [XmlElement("GunDetails")]
    public GunDetails _iGunDetails;
    public struct GunDetails{
      public int gunIndex;
      public int magSize;
      public int coolLvl;
      public int gunRange;
      public int fireRate;
      public float damage;
    }
}
