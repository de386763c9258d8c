using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Places the level's obstacles on a ground segment: one per actor of the level XML, made from the
/// prefab of the actor's name, at the actor's x, y and scale.
/// </summary>
public class GenMapByXML : MonoBehaviour {

	public TextAsset levelXml;
	public List<GameObject> listPrefab;

	public void GenMap(Transform segment){
		foreach (Character character in XmlReader.GetListCharacter (this.levelXml.text)) {
			GameObject obj = Instantiate (this.listPrefab.Find (p => p.name == character.name));
			obj.transform.parent = segment;
			obj.transform.localPosition = character.position;
			obj.transform.localScale = character.scale;
		}
	}
}
