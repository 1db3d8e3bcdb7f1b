using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class Meteors : MonoBehaviour {
  
	private Taxi taxi;
	private GameControl game;
	private Transform target;
  public int num = 0;        // meteor index
  private bool falling = false;   // round to call drop
  private float waitTime = 0;     // wait till dropTime
  private float dropTime = 0;     // randomized wait for first drop
  private float timeOut = 3.0f;   // destroy explosion
  private bool detachChildren = false;  
  private GameObject explosionOriginal;
  private GameObject explosion;
	// column info
	private Vector3[] offset = new Vector3[] { 
    new Vector3(    0,  0,  0), 
    new Vector3(    5, 10, 30), 
    new Vector3(   -5, 15, 40), 
    new Vector3(   10, 20, 80), 
		new Vector3(  -10, 25, 50),
    new Vector3(   15, 40, 90), 
    new Vector3(  -15, 40,120), 
		new Vector3(    0, 60,200)
	};

public void Start() {
    taxi = (Taxi)FindObjectOfType(typeof(Taxi));
		if (!taxi) Debug.Log("No link to Taxi Script");
		target = taxi.transform;
    
    game = (GameControl)FindObjectOfType(typeof(GameControl));
    if (!game) Debug.Log("No link to Game Control");
    
    // find explosion
    explosionOriginal = GameObject.Find("Explosion");
    // Integer overload of Random.Range, so the max is exclusive. rank/8 is integer division, which
    // gives a factor of 2 below rank 8 and 1 from rank 8 to 15. Example: num 0 at rank 3 gives
    // 10..13 times 2, so 20..26 seconds.
    dropTime = Random.Range(10 - num, 14 - num)*(2 - (game.rank/8));
}

public void Update() {
    if (!falling) {
      waitTime += Time.deltaTime;
      if (waitTime > dropTime) drop();
    } else {
      // moving down
        Vector3 pos = transform.position;
        // Falls at 30 units per second.
        pos.y = transform.position.y - (Time.deltaTime * 30);
        transform.position = pos;
        float ground = getGround(transform.position);
        // getGround returns 0 when no terrain is below, so a meteor with nothing under it explodes
        // at once.
        if (ground < 2) explode();
    }
}

public void OnCollisionEnter(Collision other) { }

public void drop() {
      // play
      if (game.rank == 1 && num == 0) { waitTime = 0; return; }
      audio.Play();
      // scatter range (grows with index, shrinks with rank)
      int top = (num+1)*8*(2 - (game.rank/8));
      int y = 40;
      
      //////////// Solve Taxi-Point targetting with Quaternion Rotation
        Vector3 p = target.position;                                              // start at taxi
        // num indexes offset, so it must stay within 0..7.
        Quaternion rot = Quaternion.Euler(0, target.eulerAngles.y + offset[num].x, 0);  // taxi rotation
        
        // add column line length*speed.. at y=90deg ::: rotate across xz, multiply by new line length
        p = (p + (rot*new Vector3(0, y, ((Taxi.speed*1.8f) + offset[num].z)))); 
        // move avg column to apex of taxi
        float ground = getGround(p);
        // ground is the ray distance down from p, so this puts p at terrain height plus y plus
        // offset.y. Example: index 3 sits 60 above the terrain.
        p.y = (p.y + (y - ground) + (offset[num].y));
        transform.position = p;
        // Local-space shift of 0..top on x and z, always positive. Example: num 0 below rank 8
        // gives top 16.
        transform.Translate(Random.value*top, 0, Random.value*top);
      falling = true;
}

public void explode() {
      explosion = (GameObject)Instantiate(explosionOriginal);
      ((ExplosionDestroy)FindObjectOfType(typeof(ExplosionDestroy))).StartDestroy();
      explosion.transform.position = transform.position;
      // do damage
      if (!Taxi.shielding && Taxi.height < 1) {
        taxi.rigidbody.AddExplosionForce(10000*10, transform.position, 10, 5.0f);
        float dist = Vector3.Distance (transform.position, target.position);
        // type 2, starts at 0 and goes to 20 as you get closer
        if (dist < 10) Taxi.damage += Mathf.FloorToInt((10 - dist)*2);
      }
			// Parked far below instead of destroyed, so the same object drops again.
			Vector3 pos = transform.position;
			pos.y = -1000;
			transform.position = pos;
      falling = false; // ready to drop again
      waitTime = 0;
      dropTime = Random.Range(10 - num, 14 - num)*(2 - (game.rank/8));
}

// don't like this, but works..
public float getGround(Vector3 pos) {
        // get ground (it's at 0. level terrain only for now)
        int layerMask = 1 << 8;     // only get terrain
        RaycastHit hit;
        // get terrain dist
        if (Physics.Raycast(pos, -Vector3.up, out hit, Mathf.Infinity, layerMask)) 
            return hit.distance;
      // No terrain hit counts as ground reached.
      return 0;
}

}
