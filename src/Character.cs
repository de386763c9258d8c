/*
 * Plain data holder for one actor's name, scale and position, filled by
 * XmlReader.GetListCharacter.
 */
using UnityEngine;

public class Character{
	public string name;
	public Vector3 scale;
	public Vector3 position;

	public Character() {

	}

}
