/*
 * Scrolls this object left every frame at _speed and lets events steer it. OnMoveRight and
 * OnMoveLeft nudge the speed, OnNormal restores the starting value, and OnGameOver freezes
 * scrolling until OnRespawn. On the object named allGround it also fills the backgrounds through
 * GenMapByXML, and SwapBG moves a background to the end of the row and refills it.
 */
using UnityEngine;
using System.Collections.Generic;
using Observer;

public class BGController : MonoBehaviour {

	public List<GameObject> listBG;
	public float _speed;
	float _beginSpeed;
	GenMapByXML _GenMap;
	// kiem tra generate map
	bool _gen;
	// kiem tra gameover
	bool _over;
	// Use this for initialization
	void Start () {
		if (this.gameObject.name == "allGround") {
			this._GenMap = GetComponent<GenMapByXML>();
			this.BeginSpawn ();
			this._gen = true;
		}
		this._beginSpeed = this._speed;
		this.init ();
	}
	void init(){
		// dang ky lang nghe event
		this.RegisterListener (EventID.OnMoveLeft, (sender, param) => 
			{
				this.Phanh();
			});
		this.RegisterListener (EventID.OnMoveRight, (sender, param) =>
			{
				this.TangToc();
			});
		this.RegisterListener (EventID.OnNormal, (sender, param) =>
			{
				this.NormalSpeed();
			});
		this.RegisterListener (EventID.OnGameOver, (sender, param) =>
			{
				this.Over();
			});
		this.RegisterListener (EventID.OnRespawn, (sender, param) =>
			{
				this.Respawned();
			});
	}

	// Update is called once per frame
	void Update () {
		if (this._over == true) {
			return;
		}
		this.transform.Translate (Vector3.left * this._speed * Time.deltaTime); // tao background di chuyen
    }
    public void SwapBG(GameObject bg){ // ham swap is
		if (this.listBG.Contains (bg)) {
			this.listBG.Remove (bg);
			// The recycled background goes 20 units right of the current last one; with the last
			// at x=40 it lands at x=60.
			Vector3 pos = this.listBG [this.listBG.Count - 1].transform.position;
			bg.transform.position = new Vector3 (pos.x+20f, pos.y, 0f);
			this.listBG.Add (bg);
			if (this._gen == true) {
				this._GenMap.GenMap (bg.transform);
			}
		}
	}
	void BeginSpawn(){ // spawn vat can bat dau game 
		if (this.listBG.Count > 1) {
			for (int i = 1; i < this.listBG.Count; i++) {
				this._GenMap.GenMap (this.listBG [i].transform);
			}
		}
	}
	void TangToc(){
		// Each event adds one frame's deltaTime until the speed reaches three times the start,
		// e.g. 3 up to 9; the check comes before the add, so the speed can overshoot slightly.
		if (this._speed < 3*this._beginSpeed) {
			this._speed += Time.deltaTime;
		}
	}
	void Phanh(){
		if (this._speed > this._beginSpeed/3) {
			this._speed -= Time.deltaTime;
		}
	}
	void NormalSpeed(){
		this._speed = this._beginSpeed;
	}
	void Over(){
		this._over = true;
	}
	void Respawned(){
		this._over = false;
	}
}
