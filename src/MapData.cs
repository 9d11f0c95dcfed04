/*
 * XML-serializable map table of 23 entries with status, win markers, boss flag, resource points
 * and an integer list per entry; a new MapData has all entries zeroed with null lists, and
 * GameData stores it as type 2.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;

public class MapData {
  [XmlArray("MapDetails")]
    public mapDetails[] _mapDetails   = new mapDetails[23];
    public struct mapDetails{
      public int status; //0 = not unlocked 1 = unlocked 2 = done
      public int enWonAt;
      public int wonAt;
      public int isBose;
      public int resourcePoint;
      public int enReached;
      public int lastIsFight;
      public List <int> adjacent;
    }
}
