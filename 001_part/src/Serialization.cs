/*
 * Static helpers that write an object to a file as XML and read a T back from a file or from an
 * XML string.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class Serialization
{
	public static void Serialize<T>(T tObj,string dataPath)
	{
		// Uses the runtime type, so a derived instance is written with its own members; a null
		// object throws here.
		XmlSerializer serializer = new XmlSerializer(tObj.GetType());
		// The false argument overwrites any existing file instead of appending.
		StreamWriter stream = new StreamWriter(dataPath,false);
		serializer.Serialize(stream, tObj);
		stream.Close();
	}
	
	public static T Deserialize<T>(string dataPath)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		// FileMode.Open throws if the file does not exist. Read-only access, and closed even when
		// the file does not read as T.
		using (FileStream stream = new FileStream(dataPath, FileMode.Open, FileAccess.Read))
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			// A null resolver keeps external resources referenced by the XML from being resolved.
			settings.XmlResolver = null;
			XmlReader reader = XmlReader.Create(stream, settings);
			return (T) serializer.Deserialize(reader);
		}
	}
	
	public static T RawDeserialize<T> (string rawData)
	{
		// Reads XML held in memory rather than opening a file.
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		StringReader stream = new StringReader (rawData);
		XmlReaderSettings settings = new XmlReaderSettings();
		settings.XmlResolver = null;
		XmlReader reader = XmlReader.Create(stream, settings);
		T tObj =(T) serializer.Deserialize(reader);
		stream.Close();
		return tObj;
	}
}
