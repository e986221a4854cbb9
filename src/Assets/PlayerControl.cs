/*
 * Drives the player: horizontal force from input, one jump per landing, score from touching fish
 * pickups, and game over when the player falls below y -5. Landing on objects tagged Ground or
 * Obstacle re-enables jumping. Collecting a Fish adds 1 and an AlienFish adds 10. Game over shows
 * the score and reloads the scene after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControl : MonoBehaviour {

    private Rigidbody2D r_body;
    public float speed;
    public int jumpHeight;
    public bool isGrounded;
    public Transform groundedEnd;
    public bool canJump;
    public Text gameOverText;
    private Animator anim;
    private int count;
    public Text scoreText;
    public AudioSource jumpSound;
    public AudioClip deathClip;
    public GameObject AlienFish;
    public Transform AlienSpawn;

    private AudioSource playerAudio;
    
	// Use this for initialization
	void Start () {
        r_body = GetComponent<Rigidbody2D>();
        gameOverText.text = " ";
        anim = GetComponent<Animator>();
        count = 0;
        scoreText.text = "Score: " + count;
        playerAudio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        float moveHorizontal = Input.GetAxis("Horizontal");
        r_body.AddForce(new Vector2(10f * moveHorizontal, 0));
        // Clamps the right edge: past x 11.1 the body is moved back to 11.
        if(r_body.position.x >= 11.1){
            r_body.position = new Vector2(11f, r_body.position.y);
        }
        if (Input.GetButtonDown("Jump")&&canJump)
        {
            jumpSound.Play();
            r_body.AddForce(new Vector2(0,  300));
            // canJump stays false until OnCollisionEnter2D sees a Ground or Obstacle contact,
            // which blocks double jumps.
            canJump = false;
            anim.SetTrigger("Jump");

        }
        if (r_body.position.y < -5) { 
            playerDead();
            
        }
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
       
        if (coll.transform.tag == "Ground")
        {
            canJump = true;
        }
        
        if(coll.transform.tag == "Obstacle")
        {
            canJump = true;
            
        }
    }
    void playerDead()
    {
        Invoke("restart", 5);
        gameOverText.text = "GAME OVER! \n Your Score: " + count;
    }
    void restart()
    {
        Debug.Log("Here");
        // Reloads the scene by name, so a fresh player object starts again with a score of zero.
        Application.LoadLevel("Car Obstacle Test");
        Destroy(this.gameObject);

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.transform.tag == "Fish")
        {
            Destroy(col.gameObject);
            count++;
            scoreText.text = "Score: " + count;
        }
        if (col.transform.tag == "AlienFish")
        {
            Destroy(col.gameObject);
            count = count + 10;
            scoreText.text = "Score: " + count;
        }
    }
}
