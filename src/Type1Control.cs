/*
 * Builds a vertical list by spawning one ObjMore per profile inside a content area sized to fit
 * them all.
 */
using UnityEngine;

[System.Serializable]
public class Obj{
	public string _package;
	public Sprite _sprite;
}
public class Type1Control : MonoBehaviour {
	public Vector2 SizeScrollView=Vector2.zero;
	public RectTransform _rect;
	public RectTransform _rectContent;
	public Vector2 sizeObj;
	public Vector2 distanceObj;
	public Obj[] ObjProfile;
	public GameObject ObjMore;
	void Start(){
		if (SizeScrollView != Vector2.zero) {
			_rect.sizeDelta = SizeScrollView;
		}
		_rectContent.sizeDelta = new Vector2 (0, sizeObj.y * ObjProfile.Length + distanceObj.y * (ObjProfile.Length - 1) + 100);
		for (int i = 0; i < ObjProfile.Length; i++) {
			GameObject obj = Instantiate (ObjMore);
			// Entry i is centered at y = -contentHeight + (i+0.5)*height + i*gap + 50. With 2
			// entries of height 100 and gap 10, the content is 310 and the entries sit at -210 and
			// -100.
			obj.GetComponent<itemMoreGame> ().init (ObjProfile [i]._package, ObjProfile [i]._sprite, sizeObj, new Vector2 (_rect.sizeDelta.x / 2, -_rectContent.sizeDelta.y + ((i + 0.5f) * sizeObj.y + (i) * distanceObj.y + 50)), _rectContent.transform);
		}
	}
}
