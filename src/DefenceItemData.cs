/*
 * XML-serializable record holding one entry with an array of defence item counts; GameData saves
 * and loads it as type 6.
 */
using UnityEngine;
using System.Xml.Serialization;

public class DefenceItemData {
  [XmlArray("defenceItemValueDetails")]
    public defenceItemDetails[] _defenceItemDetails = new defenceItemDetails[1];
    public struct defenceItemDetails{
            public int[] defenceItemCount;
    }
}
