/*
 * Builds a horizontal list the same way, with one ObjMore per profile in content sized to their
 * total width plus 100.
 */
using UnityEngine;

[System.Serializable]
public class Obj1{
	public string _package;
	public Sprite _sprite;
}
public class Type2Control : MonoBehaviour {
	public Vector2 SizeScrollView=Vector2.zero;
	public RectTransform _rect;
	public RectTransform _rectContent;
	public Vector2 sizeObj;
	public Vector2 distanceObj;
	public Obj1[] ObjProfile;
	public GameObject ObjMore;
	void Start(){
		if (SizeScrollView != Vector2.zero) {
			_rect.sizeDelta = SizeScrollView;
		}
		_rectContent.sizeDelta = new Vector2 (sizeObj.x*ObjProfile.Length+distanceObj.x*(ObjProfile.Length-1)+100,0);
		for (int i = 0; i < ObjProfile.Length; i++) {
			GameObject obj = Instantiate (ObjMore);
			// Entries fill from the right at x = width - ((i+0.5)*w + i*gap + 50), so 2 entries of
			// width 100 and gap 10 sit at 210 and 100, vertically at half the view's height below
			// the top.
			obj.GetComponent<itemMoreGame>().init(ObjProfile[i]._package,ObjProfile[i]._sprite,sizeObj,new Vector2(_rectContent.sizeDelta.x-((i+0.5f)*sizeObj.x+(i)*distanceObj.x+50),-_rect.sizeDelta.y/2),_rectContent.transform);
		}
	}
}
