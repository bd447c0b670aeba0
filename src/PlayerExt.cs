/*
 * Moves a 2D character around planets. Space presses are latched in Update and used in the next
 * FixedUpdate. Each physics step checks for ground with a small circle overlap, replaces sideways
 * velocity with input while keeping the velocity along the body's up axis, and turns the body so
 * up points away from the overlapped planet. Touching a trigger tagged Enemy or Finish makes the
 * body static, shows the matching panel and destroys the player.
 */
using UnityEngine;

public class PlayerExt : MonoBehaviour
{

    [SerializeField]
    private float movementspeed=10f;
    [SerializeField]
    private float jumpheigt=10f;
    private bool facing = true;
    public GameObject spriteObject;
    public GameObject currentPlanet;
    private Rigidbody2D myrigidbody;
    private bool isGround;
    private float horizontal;
    private Animator spriteAnim;
    public Transform groundCheck;
    public LayerMask whatIsGround;
    public GameObject PanelLose;
    public GameObject PanelWin;
    private float gravityLevel;
    private bool jump;
    // Start is called before the first frame update
    void Start()
    {
        myrigidbody = GetComponent<Rigidbody2D>();
        spriteAnim = spriteObject.GetComponent<Animator>();
    }
    void Update(){
        // OR-ing keeps a press from a frame with no physics step until FixedUpdate clears the
        // flag.
        jump|=Input.GetKeyDown(KeyCode.Space);
    }
    void FixedUpdate(){
       
        horizontal = Input.GetAxis("Horizontal");
        
        Collider2D[] colliders = Physics2D.OverlapCircleAll(groundCheck.position, 0.2f, whatIsGround);
        Collider2D collider = null;
        foreach (Collider2D c in colliders)
        {   
            if(c!=null){
                if(!c.isTrigger){
                    collider=c;
                }
             // Any overlapped collider becomes the current planet, triggers included, and the last
             // one in the array wins.
             currentPlanet=c.gameObject;
            }
        }
        isGround = (collider != null && !collider.isTrigger);
        bool isRunning=horizontal!=0 && isGround;
        spriteAnim.SetBool("isGrounded",isGround);
        spriteAnim.SetBool("isRunning",isRunning);
        if(!isGround){
            horizontal=0f;
        }
        // The sideways part is rebuilt from input each step, and the part along transform.up is
        // kept, so jumps and falls carry on; for example, input 0.5 gives 5 units per second along
        // transform.right.
        myrigidbody.velocity=horizontal*movementspeed*new Vector2(transform.right.normalized.x, transform.right.normalized.y)+Vector2.Dot(myrigidbody.velocity,transform.up)*(Vector2)transform.up;
        // A jump needs ground and no running, so jumping works only from standstill.
        if(jump && isGround && !isRunning){
            myrigidbody.AddForce(transform.up * jumpheigt, ForceMode2D.Impulse);
            spriteAnim.SetTrigger("jump");
        }
        jump=false;
        // Reverse sprite when player moves in the horizontal direction
        if(horizontal>0 && !facing){
                Flip();
            }else if(horizontal<0 && facing){
                Flip();
            }
            Vector3 _direction = (currentPlanet.transform.position - transform.position);
            // The vector from the planet's centre to the player becomes up, so the feet face the
            // planet.
            transform.up = -_direction;
    }
    void OnTriggerEnter2D(Collider2D other){
        if(other.CompareTag("Enemy")) Lose();
        else if(other.CompareTag("Finish")) Finish();
    }
    private void Flip(){
            facing = !facing;
            Vector3 scaler = transform.localScale;
            scaler.x *= -1; //se invierte la coordenada x - flip the X
            transform.localScale = scaler;
        }
     private void Lose(){
            myrigidbody.bodyType=RigidbodyType2D.Static;
            PanelLose.SetActive(true);
            Destroy(gameObject);
       }
       private void Finish(){
            myrigidbody.bodyType=RigidbodyType2D.Static;
            PanelWin.SetActive(true);
            Destroy(gameObject);
       }
}
