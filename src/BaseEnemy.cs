using UnityEngine;
using Observer;

/// <summary>
/// Alive is true while the enemy cannot be hit, before it becomes visible and after it dies. It is
/// false while it can take damage.
/// </summary>
public class BaseEnemy : MonoBehaviour {

	private Transform _myTranform;
	[SerializeField]
	private float _mySpeed;
	private Animator _myAnim;
	private Rigidbody2D _myRig2D;
	private Transform _toss;
	// bien xac dinh da peek vo tranh bi lap
	private bool _alive;
	// theo doi tinh trang song chet
	// mau cuar dich,
	private int _hp;
	// coliider dich
	private Collider2D _myColi;
	// hieu ung no
	private ParticleSystem _particle;
	// Bien xac dinh bi dinh dan 1 lan de ko bi giam mau lien tuc
	private bool _onehit;
    // am thanh
    int _sound;
    private void Awake()
	{
		this._myTranform = transform;
		this._myAnim = GetComponent<Animator>();
		this._toss = GameObject.FindGameObjectWithTag ("Toss").transform;
		this._myRig2D = GetComponent<Rigidbody2D> ();
		this._myColi = GetComponent<Collider2D> ();
		this._particle = GetComponent<ParticleSystem> ();
        // Starts unhittable. OnBecameVisible clears it once the camera sees the enemy.
        this.Alive = true;
        // PlayerPrefs returns 0 when the key is missing, which playSound takes as sound on.
        _sound = PlayerPrefs.GetInt("sound");
        // lang nghe event
        this.RegisterListener (EventID.OnGameOver, (sender, param) => {
            Loser();
        });
        this.RegisterListener (EventID.OnRespawn, (sender, param) => {
            Respawned();
        });
    }
    #region Get bien
    public Transform myTranform
	{
		get
		{
			return this._myTranform;
		}
		set
		{
			this._myTranform = value;
		}
	}
	public float mySpeed
	{
		get
		{
			return this._mySpeed;
		}
		set
		{
			this._mySpeed = value;
		}
	}
	public Animator myAnim
	{
		get
		{
			return this._myAnim;
		}
		set
		{
			this._myAnim = value;
		}
	}
	public Rigidbody2D myRig2D
	{
		get
		{
			return this._myRig2D;
		}
		set
		{
			this._myRig2D = value;
		}
	}
	public Transform TossTranform
	{
		get
		{
			return this._toss;
		}
		set
		{
			this._toss = value;
		}
	}
	public bool Alive
	{
		get
		{
			return this._alive;
		}
		set
		{
			this._alive = value;
		}
	}
	public int myHP
	{
		get
		{
			return this._hp;
		}
		set
		{
			this._hp = value;
		}
	}
	public Collider2D myColi
	{
		get
		{
			return this._myColi;
		}
		set
		{
			this._myColi = value;
		}
	}
	public ParticleSystem myParticle
	{
		get
		{
			return this._particle;
		}
		set
		{
			this._particle = value;
		}
	}
	public bool OneHit
	{
		get
		{
			return this._onehit;
		}
		set
		{
			this._onehit = value;
		}
	}
    #endregion
    public void TakeDameTossFire(int dame){
		// de ko bi giam mau lien  tuc khi bay thang vao dich
		if (this.Alive == true) {
			return;
		}
		this.myHP -= dame;
		this.OneHit = true;
		if (this.myHP <= 0) {
            // Set back to true on death so later hits return early above.
            this.Alive = true;
            this.myAnim.SetBool ("die", true);
            // set cho dich khong boom tiep
            this.myColi.enabled = false;
			this.myRig2D.isKinematic = true;
            // cho dich boom
            this.myParticle.Play ();
			// Disabling the component stops its Update-driven behaviour. The particle and
			// animation keep running.
			this.enabled = false;// khong can xet dia dim den gan da boom roi
			// add coin
			this.PostEvent(EventID.OnAddCoin);
		}
	}
	void OnBecameInvisible()
	{
		// neu con so voi camera hoac trong tam man hinh duoi min 7f ( ra khoi phan duoc de vat the xuat hien )
		if(myTranform.position.x< Camera.main.transform.position.x || myTranform.position.y < -7f)
		{
			Destroy (this.gameObject);
		}
	}
	void OnBecameVisible()
	{
		this.Alive = false;
	}
    // chet
    void Loser()
    {
        // Enemies already at zero HP and still hittable are disabled. Every enemy then becomes
        // unhittable until respawn.
        if (this.Alive == false && myHP <= 0) 
        {
		    this.enabled = false;
	    }
        this.Alive = true;
    }
    void playSound(AudioClip clip){
        // 0 means sound is on. Any other stored value mutes.
        if (_sound == 0) {
            AudioSource.PlayClipAtPoint (clip, Camera.main.transform.position);
        }
    }
    void Respawned() {
        // Makes every enemy hittable again on respawn, including ones that died.
        this.Alive = false;
    }
}
