/*
 * Persists each data class as UTF-8 XML in persistentDataPath. A save builds the object,
 * serializes it with the XmlSerializer picked by type number, calls setFileNeeded to choose the
 * file, and then lets CreateXML replace that file. A load calls setFileNeeded first, because
 * loadXml and CreateXML read the shared _FileName and _FileLocation. It then reads the text and
 * deserializes any non-empty result with the matching type. A missing file makes loadXml write
 * defaults for indices 0, 1, 2, 5 and 6 and return an empty string, so the caller gets a fresh
 * object.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Saves and loads each kind of progress as its own XML file in persistentDataPath. Option and type
/// numbers 0 to 7 pick the file and the serializer.
/// </summary>
public class GameData : MonoBehaviour {
  /// <summary>
  /// Full path, set only by setFileNeeded and read by CreateXML and loadXml.
  /// </summary>
  string          _FileLocation;
  string          _FileName;

  public GameData(){
  }

  string getPath(){
    return Path.Combine(Application.persistentDataPath, _FileName);
  }
  /// <summary>
  /// Drops the last 5 characters, then the last path segment, and appends Documents and the file
  /// name; for example, "/x/App/Data" with GunData.xml gives "/x/Documents/GunData.xml".
  /// </summary>
  private string GetiPhoneDocumentsPath(){
    string path = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length - 5);
    path = path.Substring(0, path.LastIndexOf('/'));
    return Path.Combine(Path.Combine(path, "Documents"), _FileName);
  }
  /// <summary>
  /// An option outside 0 to 7 keeps the previous file name; if none was ever set, Path.Combine gets
  /// null and throws ArgumentNullException.
  /// </summary>
  private void setFileNeeded(int option){
    if (option == 0){
      _FileName = "GunData.xml";
    }else if (option==1){
      _FileName = "smData.xml";
    }else if (option==2){
      _FileName = "mapData.xml";
    }else if (option==3){
      _FileName = "enData.xml";
    }else if (option==4){
      _FileName = "waveData.xml";
    }else if (option==5){
      _FileName = "perksData.xml";
    }else if (option==6){
      _FileName = "defenceItemData.xml";
    }else if (option==7){
      _FileName = "subWaveData.xml";
    }
    _FileLocation = getPath();
  }

  void Start (){
  }
  string UTF8ByteArrayToString(Byte[] characters) {      
    UTF8Encoding encoding = new UTF8Encoding();
    string constructedString = encoding.GetString(characters);
    return (constructedString);
  }
 
  Byte[] StringToUTF8ByteArray(String pXmlString){
    UTF8Encoding encoding = new UTF8Encoding();
    Byte[] byteArray = encoding.GetBytes(pXmlString);
    return byteArray;
  }
 
  /// <summary>
  /// UserData is the default serializer; typeBy 1 to 7 picks the other types. An unknown typeBy
  /// falls back to UserData.
  /// </summary>
  string SerializeObject(object pObject, int typeBy) {
    string XmlizedString = null;
    MemoryStream memoryStream = new MemoryStream();
    XmlSerializer xs = new XmlSerializer(typeof(UserData));
    if (typeBy==1){
      xs = new XmlSerializer(typeof(SquadData));
    }else if (typeBy==2){
      xs = new XmlSerializer(typeof(MapData));
    }else if (typeBy==3){
      xs = new XmlSerializer(typeof(EnData));
    }else if (typeBy==4){
      xs = new XmlSerializer(typeof(WaveData));
    }if (typeBy == 5){
      xs = new XmlSerializer(typeof(PerksData));
    }if (typeBy==6){
      xs = new XmlSerializer(typeof(DefenceItemData));
    }if (typeBy==7){
      xs = new XmlSerializer(typeof(SubWaveData));
    }
    XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
    xs.Serialize(xmlTextWriter, pObject);
    memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
    // The serialized bytes are decoded back to a string, which CreateXML then writes to disk.
    XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
    return XmlizedString;
  }

  /// <summary>
  /// typeBy must match the type the caller casts the result to, or the cast throws an
  /// InvalidCastException.
  /// </summary>
  object DeserializeObject(string pXmlizedString, int typeBy){
    XmlSerializer xs = new XmlSerializer(typeof(UserData));
    if (typeBy==1){
      xs = new XmlSerializer(typeof(SquadData));
    }if (typeBy==2){
      xs = new XmlSerializer(typeof(MapData));
    }if (typeBy==3){
      xs = new XmlSerializer(typeof(EnData));
    }if (typeBy==4){
      xs = new XmlSerializer(typeof(WaveData));
    }if (typeBy == 5){
      xs = new XmlSerializer(typeof(PerksData));
    }if (typeBy==6){
      xs = new XmlSerializer(typeof(DefenceItemData));
    }if (typeBy==7){
      xs = new XmlSerializer(typeof(SubWaveData));
    }
    MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
    XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8); 
    XmlReaderSettings readerSettings = new XmlReaderSettings();
    // Input that contains a DTD makes the reader throw an XmlException, and with no resolver no
    // outside resource is fetched.
    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
    readerSettings.XmlResolver = null;
    return xs.Deserialize(XmlReader.Create(memoryStream, readerSettings));
  }

  /// <summary>
  /// An existing file is deleted and rewritten, so each save fully replaces the previous contents.
  /// </summary>
  void CreateXML(string data){
    StreamWriter writer;
    FileInfo t = new FileInfo(_FileLocation);
    if(!t.Exists){
      writer = t.CreateText();
    }else{
      t.Delete();
      writer = t.CreateText();
    }
    writer.Write(data);
    writer.Close();
  }
  /// <summary>
  /// index names which default to write when the file is missing; indices 3, 4 and 7 write nothing
  /// and only return an empty string.
  /// </summary>
  string loadXml(int index){
    string result = string.Empty;
    FileInfo temp = new FileInfo(_FileLocation);
    if(temp.Exists){
      StreamReader r = File.OpenText(_FileLocation);
      string _info = r.ReadToEnd();
      r.Close();
      result = _info;
    }else{
      if (index==0){
        result = string.Empty;
        // Defaults in call order: gun 3, magazine 30, cool level 0, range 35, damage 3.0, fire
        // rate 0.
        saveGunDetails(3,30,0,35,3.0f,0);
      }else if (index == 1){
        result = string.Empty;
        SquadData _iSmDetails = new SquadData();
        saveSMDetails(0,_iSmDetails);
      }else if (index==2){
        result = string.Empty;
        MapData _iMapDetails = new MapData();
        saveMapDetails(0,_iMapDetails);
      }else if (index == 5 ){
        result = string.Empty;
        PerksData _iPerksDetails = new PerksData();
        savePerksDetails(0,_iPerksDetails);
      }else if (index == 6 ){
        result = string.Empty;
        DefenceItemData _defenceItemDetails = new DefenceItemData();
        savedefenceItemDetails(0,_defenceItemDetails);
      }
    }
    return result;
  }

  public void saveGunDetails(int gunIndex,
    int magSize, int coolLvl, int gunRange, float damage, int fireRate){
    UserData _iGunDetails         = new UserData();
    _iGunDetails._iGunDetails.gunIndex = gunIndex;
    _iGunDetails._iGunDetails.magSize = magSize;
    _iGunDetails._iGunDetails.coolLvl = coolLvl;
    _iGunDetails._iGunDetails.gunRange = gunRange;
    _iGunDetails._iGunDetails.damage    = damage;
    _iGunDetails._iGunDetails.fireRate  = fireRate;
    
    string temp                 = SerializeObject(_iGunDetails, 0);
    setFileNeeded(0);
    CreateXML(temp);
  }
  /// <summary>
  /// Whatever xmlNo is, reading uses index 0 and the UserData serializer. The second attempt covers
  /// a first launch: the first loadXml writes the default gun file and returns empty, and the retry
  /// reads it back, giving gunIndex 3.
  /// </summary>
  public UserData LoadXMLFile(int xmlNo){
    UserData _iGunDetails       = new UserData();
    setFileNeeded(xmlNo);   
    string loadGunString        = loadXml(0);
    if (loadGunString.ToString()!=string.Empty){
      _iGunDetails                = (UserData)DeserializeObject(loadGunString,0);
    }
    
    if (loadGunString.ToString()==string.Empty){
      loadGunString        = loadXml(0);
      if (loadGunString.ToString()!=string.Empty){
        _iGunDetails               = (UserData)DeserializeObject(loadGunString,0);
      }
    }
    return _iGunDetails;
  }
  /// <summary>
  /// Option 0 discards setThisData and writes a fresh default object, which resets the file; any
  /// other option writes the given data. The other save methods follow the same rule.
  /// </summary>
  public void saveSMDetails(int option, SquadData setThisData){
    SquadData _iSmDetails       = new SquadData();
    if (option!=0){
      _iSmDetails = setThisData;

    }
    string temp                 = SerializeObject(_iSmDetails, 1);
    setFileNeeded(1);
    CreateXML(temp);
  }
  /// <summary>
  /// On a missing file, loadXml writes a default squad file and this returns a new SquadData with
  /// 32 zeroed entries.
  /// </summary>
  public SquadData LoadSquad(){
    SquadData _iSmDetails       = new SquadData();
    setFileNeeded(1);
    string load_sm_string       = loadXml(1);
    if (load_sm_string.ToString()!=string.Empty){
      _iSmDetails                = (SquadData)DeserializeObject(load_sm_string,1);
    }
    return _iSmDetails;
  }
  public void saveSubDetails(int option, SubWaveData setThisData){
    SubWaveData _iSubDetails       = new SubWaveData();
    if (option!=0){
      _iSubDetails = setThisData;

    }
    string temp                 = SerializeObject(_iSubDetails, 7);
    setFileNeeded(7);
    CreateXML(temp);
  }
  public SubWaveData LoadSubWave(){
    SubWaveData _iSubDetails       = new SubWaveData();
    // Selects file 7 and reads with index 7 and the type-7 serializer.
    setFileNeeded(7);
    string load_saveSub_string       = loadXml(7);
    if (load_saveSub_string.ToString()!=string.Empty){
      _iSubDetails                = (SubWaveData)DeserializeObject(load_saveSub_string,7);
    }
    return _iSubDetails;
  }
  /// <summary>
  /// A missing enemy file is not created; the result is a new EnData with one zeroed entry.
  /// </summary>
  public EnData LoadEn(){
    EnData _iEnDetails       = new EnData();
    setFileNeeded(3);
    string load_en_string       = loadXml(3);
    if (load_en_string.ToString()!=string.Empty){
      _iEnDetails                = (EnData)DeserializeObject(load_en_string,3);
    }
    return _iEnDetails;
  }
  public void saveEnDetails(int option, EnData setThisData){
    EnData _iEnDetails       = new EnData();
    if (option!=0){
      _iEnDetails = setThisData;
    }
    string temp                 = SerializeObject(_iEnDetails, 3);
    setFileNeeded(3);
    CreateXML(temp);
  }
  /// <summary>
  /// As with enemies, a missing wave file is not created and a fresh WaveData with two zeroed
  /// entries comes back.
  /// </summary>
  public WaveData LoadWave(){
    WaveData _iWaveDetails            = new WaveData();
    setFileNeeded(4);
    string load_wave_string           = loadXml(4);
    if (load_wave_string.ToString()!=string.Empty){
      _iWaveDetails                   = (WaveData)DeserializeObject(load_wave_string,4);
    }
    return _iWaveDetails;
  }
  public void saveWaveDetails(int option, WaveData setThisData){
    WaveData _iWaveDetails       = new WaveData();
    if (option!=0){
      _iWaveDetails  = setThisData;
    }
    string temp                 = SerializeObject(_iWaveDetails, 4);
    setFileNeeded(4);
    CreateXML(temp);
  }
  public void saveMapDetails(int option, MapData setThisData){
    MapData _iMapDetails       = new MapData();
    if (option!=0){
      _iMapDetails = setThisData;
    }
    string temp                 = SerializeObject(_iMapDetails, 2);
    setFileNeeded(2);
    CreateXML(temp);
  }
  public MapData LoadMap(){
    MapData _iMapDetails       = new MapData();
    setFileNeeded(2);
    string load_map_string       = loadXml(2);
    if (load_map_string.ToString()!=string.Empty){
      _iMapDetails                = (MapData)DeserializeObject(load_map_string,2);
    }
    return _iMapDetails;
  }
  public void savePerksDetails(int option, PerksData setThisData){
    PerksData _iPerksDetails       = new PerksData();
    if (option!=0){
      _iPerksDetails = setThisData;
    }
    string temp                 = SerializeObject(_iPerksDetails, 5);
    setFileNeeded(5);
    CreateXML(temp);
  }
  public PerksData Loadperks(){
    PerksData _iPerksDetails       = new PerksData();
    setFileNeeded(5);
    string load_perks_string       = loadXml(5);
    if (load_perks_string.ToString()!=string.Empty){
      _iPerksDetails                = (PerksData)DeserializeObject(load_perks_string,5);
    }
    return _iPerksDetails;
  }
  public void savedefenceItemDetails(int option, DefenceItemData setThisData){
    DefenceItemData _defenceItemDetails       = new DefenceItemData();
    if (option!=0){
      _defenceItemDetails = setThisData;
    }
    string temp                 = SerializeObject(_defenceItemDetails, 6);
    setFileNeeded(6);
    CreateXML(temp);
  }
  /// <summary>
  /// A missing file gets a default written by loadXml, and the fresh object is returned.
  /// </summary>
  public DefenceItemData LoadDefenceItem(){
    DefenceItemData _defenceItemDetails       = new DefenceItemData();
    setFileNeeded(6);
    string load_defenceItem_string       = loadXml(6);
    if (load_defenceItem_string.ToString()!=string.Empty){
      _defenceItemDetails                = (DefenceItemData)DeserializeObject(load_defenceItem_string,6);
    }
    return _defenceItemDetails;
  }
}
