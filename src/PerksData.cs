/*
 * XML-serializable record with one entry holding air strike, howitzer and flare counts; GameData
 * saves it as type 5 and writes a zeroed default when the file is missing.
 */
using UnityEngine;
using System.Xml.Serialization;

public class PerksData {
  [XmlArray("PerksValueDetails")]
    public perksDetails[] _iPerksDetails = new perksDetails[1];
    public struct perksDetails{
			public int airStrikeCount;
			public int fireHowitzerCount;
			public int flareCount;
    }
}
