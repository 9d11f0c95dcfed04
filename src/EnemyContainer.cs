/*
 * XmlSerializer model of an EnemyDetails document: a Levels array of Level elements, each with a
 * name attribute and Health and ToalWave child elements. Save creates or overwrites the file at
 * path, and Load and LoadFromText read it back.
 */
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using UnityEngine;

[XmlRoot("EnemyDetails")]
public class EnemyContainer  {
		[XmlArray("Levels")]
		[XmlArrayItem("Level")]
		public Level[] Levels;
		
		public void Save(string path) {
			var serializer = new XmlSerializer(typeof(EnemyContainer));
			using(var stream = new FileStream(path, FileMode.Create)) {
				serializer.Serialize(stream, this);
			}
		}
		
		public static EnemyContainer Load(string path) {
			var serializer = new XmlSerializer(typeof(EnemyContainer));
			using(var stream = new FileStream(path, FileMode.Open)) {
				return serializer.Deserialize(stream) as EnemyContainer;
			}
		}
		
		public static EnemyContainer LoadFromText(string text) {
			var serializer = new XmlSerializer(typeof(EnemyContainer));
			return serializer.Deserialize(new StringReader(text)) as EnemyContainer;
		}
}

	public class Level  {
		[XmlAttribute("name")]
		public string Name;
		public int Health;
		public int ToalWave;
}
