using UnityEngine;

[System.Serializable]
public class PowerUp : MonoBehaviour {
  private GameControl game;
  private Taxi taxi;
  private string pu = "";
  // range from taxi, it gets closer and closer as distance increases
  private int[] range = new int[] { 100, 200 };
  // rank they can be added
  private int rank = 0; // 2, 3, 4, 5 for shield, jump, hover, glide

  
  public void Awake() {
    game = (GameControl)FindObjectOfType(typeof(GameControl));
    if (!game) Debug.Log("No link to Game Control");
    taxi = (Taxi)FindObjectOfType(typeof(Taxi));
    if (!taxi) Debug.Log("No link to Taxi Script");    
  }
  
  public void Start() {
	    // Throws if the name is shorter than 5 characters. An unmatched prefix leaves pu empty and
	    // rank 0.
	    string n = name.Substring(0,5);
			if (n == "Healt") pu = "health";
      if (n == "Nitro") pu = "nitro";
			if (n == "Shiel") { pu = "shield"; rank = 2; }
      if (n == "Jumpy") { pu = "jump";   rank = 3; }
      if (n == "Hover") { pu = "hover";  rank = 4; }
      if (n == "Glide") { pu = "glide";  rank = 5; }
      setup();
  }
  
  public void Update() {
    // animate rotation
    Vector3 angles = transform.eulerAngles;
    angles.y = transform.eulerAngles.y + Time.deltaTime*40;
    transform.eulerAngles = angles;
  }
  
  public void OnTriggerEnter(Collider other) {
    if (other.name == "TaxiStock") {
      game.collectPowerUp(pu);
      setup();
    }
  }
  
  public void checkPos() {
    if (game.rank >= rank) {
      // respawn if too far away, chance gets better with distance
      float dist = Vector3.Distance(taxi.transform.position, transform.position);
      // Respawns beyond 240 units (200 times 1.2).
      if (dist > range[1]*1.2) setup();
    }
    // Re-checks every 3 seconds.
    Invoke("checkPos", 3);
  }
  
  public void setup() {
    // if not too high rank
    if (game.rank >= rank) { 
      bool done = false;
      // Loops until a ray hits a surface flat enough. There is no other exit.
      while (!done) {
        // Point 500 up, 100..199 units out, in a random whole-degree direction 0..359 around the
        // taxi.
        Vector3 p = taxi.transform.position +  
        (Quaternion.Euler(0, Random.Range(0, 360), 0) * new Vector3(0, 500, Random.Range(range[0], range[1])));
        // get ground
        RaycastHit hit;
        // get terrain dist
        if (Physics.Raycast(p, -Vector3.up, out hit, Mathf.Infinity, game.getLayer())) {
          // found, now make sure it's not on a wall            
          if (hit.normal.y > 0.6) { // up within 30deg, ok
            transform.position = hit.point;
            Vector3 pos = transform.position;
            // Lifted 1 unit above the hit point.
            pos.y = transform.position.y+1;
            transform.position = pos;
            done = true;
          }
        }
      }
      
    } else transform.position = new Vector3(0, -2000, 0); // put it offscreen
    
    Invoke("checkPos", 3);
  }
}
