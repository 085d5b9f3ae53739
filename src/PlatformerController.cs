/*
 * Drives a 2D platformer character through its Rigidbody2D and Animator. Update reads jump, climb
 * and K-key input, while FixedUpdate probes child marker transforms for ground and walls, sets
 * horizontal velocity, and runs wall clinging and ledge climbing. Flags such as grounded,
 * wallTouched, isCrawling and isDontMoveLR are written in one loop and read in the other. Input is
 * ignored while Controller.me.keyHolded is set or SceneNum is 0. Jump, JumpIsOver,
 * CrawlingAlmostFinished and CrawlingFinished have no callers in this class, so they run only when
 * invoked by name from outside.
 */
using UnityEngine;
using System.Collections;

public class PlatformerController : MonoBehaviour
{
    [HideInInspector]
    public bool facingRight = true; 
    [HideInInspector]
    public bool jump; 
    public float jumpForce = 1000f;
    public float waitTime = 0.1f;

    public float moveForce = 1.5f; 
    float detachFromWallForce = 200f; 
    public float minH = 0.5f;
    public float maxSpeed = 5f; 

    private Transform groundCheck; 
    public float groundCheckRadius = 0.08f; 
    public Animator anim;
    private bool heIsBumping;
    public bool grounded = false; 
    private bool wallTouched = false;
    private bool isCrawling = false;
    private bool isHeReadyForCrawling = false;

    /// <summary>
    /// Set in Awake to the last player that woke, so other code reaches the player without a
    /// reference.
    /// </summary>
    public static PlatformerController me;
    private bool crawlFirst = true;
    private bool wallJump = false;
    private bool wallTouchEnabled = true;

    private bool isDontMoveLR = true;
    private bool blood = false;
    void Awake()
    {
        me = this;
  
        // Transform.Find searches direct children by name only; if a marker is missing,
        // FixedUpdate throws when it reads its position.
        groundCheck = transform.Find("groundCheck"); 
    
        wallCheck = transform.Find("wallCheck");
        wallCheck2 = transform.Find("wallCheck2");
        wallCheck3 = transform.Find("wallCheck3");
        
        wallCheckForCrawl = transform.Find("wallCheckForCrawl");
        wallCheckForCrawl2 = transform.Find("wallCheckForCrawl2");
        anim = GetComponent<Animator>(); 
       
    
    }

    void Start()
    {
        
    }
    private Transform wallCheck; 
    private Transform wallCheck2;
    private Transform wallCheck3;
  
    private Transform wallCheckForCrawl;
    private Transform wallCheckForCrawl2;

    private bool previousFacingRight = true;
    void Update()
    {
        anim.SetBool("Grounded", grounded);
        anim.SetBool("HeIsBumping", heIsBumping);
        anim.SetFloat("JumpGravity", transform.GetComponent<Rigidbody2D>().velocity.y);
        anim.SetBool("CrawlFirst", crawlFirst);

        if (!Controller.me.keyHolded && Controller.me.SceneNum != 0 && !isCrawling)
        {
            // A ground jump needs the player grounded, not clinging or crawling, and no jump
            // already in progress; jump stays true until JumpIsOver clears it.
            if (Input.GetButtonDown("Jump") && !Controller.me.keyHolded && !jump && !wallTouched && !isCrawling && grounded)
            {
                jump = true;
                anim.SetTrigger("Jump");
            }

            float h = Input.GetAxis("Horizontal");

            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
            {
                // Climbing over a ledge needs up held and no horizontal push away from the facing
                // side: facing right with h = -0.4 does not start it.
                if ((h >= 0 && facingRight) || (h <= 0 && !facingRight))
                {
                    // isHeReadyForCrawling is set only by FixedUpdate's ledge branch; the body
                    // turns kinematic and movement locks until CrawlingFinished clears isCrawling.
                    if (isHeReadyForCrawling == true && wallTouched == true)
                    {
                        wallTouched = true;
                        GetComponent<Rigidbody2D>().isKinematic = true;

                        jump = false;
                        anim.SetFloat("SpeedCrawl", 0);
                        isCrawling = true;
                        isDontMoveLR = true;
                        anim.SetTrigger("CrawlEnd");

                        isHeReadyForCrawling = false;
                    }
                }
            }

            if (Input.GetButtonDown("Jump"))
            {
                // Wall jump: facing right gives a force of (-1.5 * 30, 1000 * 2 / 3), about (-45,
                // 667), pushing away from the wall. wallTouchEnabled goes false so FixedUpdate
                // cannot grab the wall again until EnableWallTouch runs 0.15 s later.
                if (wallTouched == true && wallJump == false)
                {
                        wallJump = true;
                        wallTouchEnabled = false;
                        wallTouched = false;
                        
                        GetComponent<Rigidbody2D>().isKinematic = false;
                        isDontMoveLR = false;
                        GetComponent<Rigidbody2D>().AddForce(new Vector2(facingRight ? -moveForce * 30 : moveForce * 30, (jumpForce * 2 / 3)));
                        StartCoroutine("EnableWallTouch");
                }
            }

            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
            {

                // While clinging, each up or down press flips crawlFirst, which Update passes to
                // the animator as CrawlFirst.
                if (wallTouched == true)
                {
                    crawlFirst = !crawlFirst;
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.K) && grounded && !Controller.me.keyHolded && Controller.me.SceneNum != 0)
        {

            anim.SetBool("Blood",true);
            Controller.me.SendMessage("Blood");
         
        }
    }

  

    
    
    void FixedUpdate()
    {
        
       // The mask 1 << layer index limits the overlap test to colliders on the Ground layer.
       if (Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, 1 << LayerMask.NameToLayer("Ground")))
            { 
                   grounded = true;
                   isDontMoveLR = false;
         
            }
        else   
            { 
                    grounded = false;
              
            }


        // heIsBumping only forces the animator's Speed to 0; it does not change velocity.
        if ((Physics2D.Linecast(transform.position,
             wallCheck2.position, 1 << LayerMask.NameToLayer("Wall"))) || (Physics2D.Linecast(transform.position,
             wallCheck2.position, 1 << LayerMask.NameToLayer("Ground"))))
        {
            heIsBumping = true;
        }
        else
        {
            heIsBumping = false;
        }
      

        // h stays 0 while keys are held or while crawling, so the player stands still unless
        // MoveHim drives him.
        float h = 0f;
        if (!Controller.me.keyHolded && !isCrawling)
        {
            h = Input.GetAxis("Horizontal");
        }
        // A cutscene's MoveHim walks him for its steps, even while the keys are held.
        if (moveHimSteps > 0 && !Controller.me.isHeStoppedForAnimation)
        {
            // Each physics step uses one step, so MoveHim(50, 1) walks right at h = 1 for 50
            // steps, one second at a 0.02 s step.
            h = moveHimDirection;
            moveHimSteps--;
        }
   

        if (heIsBumping)
        {
            anim.SetFloat("Speed", 0f);
        }
        else
        {
            anim.SetFloat("Speed", Mathf.Abs(h));
        }
        float v = 0f;
        if (!Controller.me.keyHolded && !isCrawling) {
            v = Input.GetAxis("Vertical");
        }

        // The first matching branch wins: input under the minH dead zone (h = 0.3 against 0.5),
        // the sit-for-jump states, or isDontMoveLR zero the x velocity before the crawl and
        // wall-jump cases are checked.
        if ((Mathf.Abs(h) < minH && !wallJump) || anim.GetCurrentAnimatorStateInfo(0).IsName("MainCharacterSitForJump") || anim.GetCurrentAnimatorStateInfo(0).IsName("MainCharacterSitAfterJump") || isDontMoveLR == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
        }
        else if (isCrawling)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
        else if (wallJump)
        {
            // Keeping both components leaves the wall-jump push from Update in place until
            // EnableWallTouch clears wallJump.
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, GetComponent<Rigidbody2D>().velocity.y);
        }
        else
        {
            // moveForce acts directly as speed: h = 1 gives 1.5 units per second.
            GetComponent<Rigidbody2D>().velocity = new Vector2(moveForce * h, GetComponent<Rigidbody2D>().velocity.y);
        }
        // A full cling needs the upper and middle lines to hit Wall, the wallCheck3 line to miss
        // Ground, the player airborne, and wall touch enabled; the kinematic body then ignores
        // gravity while v moves it.
        if ((Physics2D.Linecast(transform.position,
                  wallCheck.position, 1 << LayerMask.NameToLayer("Wall"))
                 &&
                 (Physics2D.Linecast(transform.position,
            wallCheck2.position, 1 << LayerMask.NameToLayer("Wall"))
            &&
            !Physics2D.Linecast(transform.position,
         wallCheck3.position, 1 << LayerMask.NameToLayer("Ground"))
            &&
            grounded == false)) && wallTouchEnabled)


        {


            if (isCrawling == false)
            {
                wallTouched = true;

                GetComponent<Rigidbody2D>().isKinematic = true;
                jump = false;
                anim.SetFloat("SpeedCrawl", Mathf.Abs(v));
                CrawlMovement(v);
                isHeReadyForCrawling = false;
            }
        }
        else if (!(Physics2D.Linecast(transform.position, wallCheck.position, 1 << LayerMask.NameToLayer("Wall"))) && (Physics2D.Linecast(transform.position, wallCheck2.position, 1 << LayerMask.NameToLayer("Wall"))
             &&
             grounded == false)
             &&
             wallTouchEnabled)
        {


            if ((!Physics2D.OverlapCircle(wallCheckForCrawl.position, groundCheckRadius / 2, 1 << LayerMask.NameToLayer("Ground"))
                 &&
                 !Physics2D.OverlapCircle(wallCheckForCrawl2.position, groundCheckRadius / 2, 1 << LayerMask.NameToLayer("Ground")))
                 &&
                 isCrawling == false)
            {
                isHeReadyForCrawling = true;
            }
            else
            {
                isHeReadyForCrawling = false;
            }
            isDontMoveLR = true;
            // The body stays kinematic only if it was already clinging; arriving at the ledge from
            // below keeps gravity on.
            if (wallTouched == true)
            {
                GetComponent<Rigidbody2D>().isKinematic = true;
            }
            jump = false;
            if (v > 0)
            {
                v = 0;
            }
            anim.SetFloat("SpeedCrawl", Mathf.Abs(v));
            CrawlMovement(v);
        }
        else
        {

            // Leaving the wall resets the cling flags and gravity, except during a crawl, which
            // CrawlingFinished ends.
            if (isCrawling == false)
            {
                isHeReadyForCrawling = false;
                wallTouched = false;
                isCrawling = false;
                isDontMoveLR = false;
                GetComponent<Rigidbody2D>().isKinematic = false;
            }
        }

        anim.SetBool("WallTouched", wallTouched);






        // No flip while clinging, and Flip itself does nothing while isDontMoveLR is set.
        if (h > 0 && !facingRight && !wallTouched)
        {
            Flip();
        }
        else if (h < 0 && facingRight && !wallTouched)
        {
            Flip();
        }


    }


    /// <summary>
    /// Negating localScale.x mirrors the sprite and the child marker positions too, so the wall
    /// probes always face forward.
    /// </summary>
    public void Flip()
    {
        if (isDontMoveLR == false)
        {
            facingRight = !facingRight;

            Vector3 theScale = transform.localScale;

            theScale.x *= -1;
            transform.localScale = theScale;
        }

    }

    private int moveHimSteps;
    private float moveHimDirection;

    /// <summary>
    /// Walks the player for that many physics steps in the direction (1 right, -1 left).
    /// </summary>
    public void MoveHim(int steps, float direction)
    {
        moveHimSteps = steps;
        moveHimDirection = direction;
    }

    public void FireAni()
    {
        anim.SetTrigger("Fire");
    }

    /// <summary>
    /// The jump the Jump button starts; the animation's Jump event adds the force.
    /// </summary>
    public void JumpFromController()
    {
        jump = true;
        anim.SetTrigger("Jump");
    }

    /// <summary>
    /// This is the only place jumpForce is applied; setting jump alone adds no force.
    /// </summary>
    void Jump()
    {
        // Add a vertical force to the player.

        GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce));

    }
    void JumpIsOver()
    {

        jump = false;

    }

    /// <summary>
    /// The body is kinematic here, so the transform is moved directly, and only the sign of v
    /// matters: at scale 1 that is 0.005 units per step, 0.25 units per second at 50 steps per
    /// second.
    /// </summary>
    void CrawlMovement(float v)
    {

        Vector3 position = transform.position;
        if (v > 0)
        {
            position.y += transform.localScale.y * 0.005f;
        }
        else if (v < 0)
        {
            position.y -= transform.localScale.y * 0.005f;
        }

        transform.position = position;





    }

    void CrawlingAlmostFinished()
    {
        // A forward and upward nudge of 0.026 * scale.x and 0.044 * scale.y; the sign of scale.x
        // set by Flip points it toward the facing side.
        Vector3 position = transform.position;

        position.x += transform.localScale.x * (0.13f / 5);
        position.y += transform.localScale.y * (0.22f / 5);
        transform.position = position;


    }
    void CrawlingFinished()
    {

        isCrawling = false;

    }
    /// <summary>
    /// Started by name from Update after a wall jump; it restores wall grabbing and the normal
    /// velocity rules.
    /// </summary>
    IEnumerator EnableWallTouch()
    {

        yield return new WaitForSeconds(0.15f);

        wallTouchEnabled = true;
        wallJump = false;
    }
}
