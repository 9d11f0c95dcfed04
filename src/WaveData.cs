/*
 * XML-serializable table of 2 wave entries, each with a float array and integer fields; GameData
 * saves it as type 4, and a missing file yields a fresh zeroed instance without a file being
 * written.
 */
using UnityEngine;
using System.Xml.Serialization;

public class WaveData {
  [XmlArray("WaveDetails")]
    public waveDetails[] _iWaveDetails = new waveDetails[2];
    public struct waveDetails{
      public float[] waveNo;
      public int Shambler;
      public int Creeper;
      public int Wave;

      public int GWave;
      public int SWave;
      public int Heavy;
      public int Rider;
      public int FireMan;
      public int Golem;
      public int Leech;
      public int Tank;
      public int Rats;
    }
}
