/*
 * Turns XML text into a list of Character objects, one per actor element. Each actor's name
 * attribute becomes the name, sx and sy become the scale with z fixed at 1, and x and y become the
 * position with z fixed at 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;



public class XmlReader : MonoBehaviour
{
	public XmlReader ()
	{
	}

	public static List<Character> GetListCharacter (string text)
	{
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.LoadXml (text);
		
		// The absolute path matches only when the root element is scene; with no matches the loop
		// is skipped and an empty list is returned.
		XmlNodeList nodes = xmlDoc.DocumentElement.SelectNodes ("/scene/actors/actor");
		List<Character> listCharacters = new List<Character> ();
		foreach (XmlNode mynode in nodes) {
			Character character = new Character();
			// A missing attribute gives a null node here and throws, ending the whole parse.
			character.name = mynode.Attributes["name"].Value;
			// Numbers are read in the invariant culture, so a decimal comma locale reads "1.5" the same.
			character.scale = new Vector3(float.Parse(mynode.Attributes["sx"].Value, CultureInfo.InvariantCulture), float.Parse(mynode.Attributes["sy"].Value, CultureInfo.InvariantCulture), 1);
			character.position = new Vector3(float.Parse(mynode.Attributes["x"].Value, CultureInfo.InvariantCulture), float.Parse(mynode.Attributes["y"].Value, CultureInfo.InvariantCulture), 0);

			listCharacters.Add (character);
		}
		return listCharacters;
	}
}
