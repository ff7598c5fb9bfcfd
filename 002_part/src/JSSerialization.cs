/*
 * Writes and reads objects as XML with XmlSerializer, keyed on the runtime type of the object
 * passed in. Deserialize uses that object only for its type and returns a new object.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

[Serializable()]
public class JSSerialization : MonoBehaviour {
	static public object Deserialize( object obj, string path ) {
		var serializer = new XmlSerializer( obj.GetType() );
		// Read-only access, and closed even when the file does not read as the type.
		using( var stream = new FileStream( path, FileMode.Open, FileAccess.Read ) ) {
			var settings = new XmlReaderSettings();
			// DTDs are refused and no resolver is set, so the XML cannot pull in external
			// entities.
			settings.ProhibitDtd = true;
			settings.XmlResolver = null;
			return serializer.Deserialize( XmlReader.Create( stream, settings ) );
		}
	}

	static public void Serialize( object obj, string path ) {
		var serializer = new XmlSerializer( obj.GetType() );
		var stream = new FileStream( path, FileMode.Create );
		serializer.Serialize( stream, obj );
		stream.Close();
	}
}
