/*
 * Sets up one entry: its sprite, its parent, and a store page link built from the package id that
 * ClickMe opens; a zero size or position keeps the prefab's own.
 */
using UnityEngine;
using UnityEngine.UI;
public class itemMoreGame : MonoBehaviour {
	string urlMore;
	public Image _img;
	public RectTransform _rect;
	public Animator _ani;


	public void init(string _str,Sprite _spr, Vector2 size, Vector2 pos,Transform _trsPa){
		_img.sprite = _spr;
		urlMore = "https://play.google.com/store/apps/details?id=" + _str;
		if (size != Vector2.zero) {
			_rect.sizeDelta = size;
		} 
		this.transform.parent = _trsPa;
		if (pos != Vector2.zero) {
			_rect.localPosition = pos;
		}
		rung();
	}
	public void ClickMe(){
		Application.OpenURL (urlMore);
	}
	void rung () {
		_ani.Play ("idle", 0, 0f);
		// Plays idle now, then switches to rung once, after 0.8 to 2 seconds.
		Invoke ("callrung", Random.Range (0.8f, 2f));
	}
	void callrung(){
		_ani.Play ("rung", 0, 0f);
	}
}
