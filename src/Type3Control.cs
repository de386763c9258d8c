/*
 * Spawns one ObjMore for a randomly picked profile; Random.Range with int bounds excludes the
 * upper bound, so the index runs from 0 to Length-1.
 */
using UnityEngine;

[System.Serializable]
public class Obj2{
	public string _package;
	public Sprite _sprite;
}
public class Type3Control : MonoBehaviour {
	public Vector2 sizeObj;
	public Vector2 PosObj;
	public Obj2[] ObjProfile;
	public GameObject ObjMore;
	// Use this for initialization
	void Start () {

		int num = Random.Range (0, ObjProfile.Length);
		GameObject obj = Instantiate (ObjMore);
		obj.GetComponent<itemMoreGame> ().init (ObjProfile [num]._package, ObjProfile [num]._sprite, sizeObj, PosObj, this.transform);
	}
}
