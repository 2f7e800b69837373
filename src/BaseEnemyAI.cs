/*
 * Runs a 2D enemy as a coroutine state machine that works only while the enemy is on screen.
 * EnemyFSM keeps starting the coroutine named after the current ENEMYSTATES value and waits for it
 * to finish. Each state loops until behaviours changes, so setting that field is how one state
 * hands off to the next. PATROL walks until a forward raycast sees the Player layer, then picks a
 * state from types. ENRAGE, DEFEND and JUMP share the enrageTime countdown before returning to
 * PATROL.
 */
using UnityEngine;
using System.Collections;

public class BaseEnemyAI : MonoBehaviour
{
    public ENEMYTYPES types;
    public ENEMYSTATES behaviours;
    public LayerMask maskDetection;
    public LayerMask collsionMask;
    public float walkSpeed = 1;
    public float runSpeed = 2;
    public int level = 1;
    public float detectDistance = 5;
    public Transform checkingEdge;
    public Transform startingPoint;
    public Transform endingPoint;
    public float enrageTime = 2;
    private Vector2 direction;
    private Health health;
    private Transform trans;
    private CharacterController2D controller;
    private Animator anim;

    void Awake()
    {
        this.controller = GetComponent<CharacterController2D>();
        this.anim = GetComponent<Animator>();
        this.health = GetComponent<Health>();
        // Any state chosen in the Inspector is overwritten, so every enemy starts in PATROL.
        behaviours = ENEMYSTATES.PATROL;
    }
    void Update()
    {
        this.anim.SetFloat("VeloX", Mathf.Abs(this.controller.Velocity.x));
    }

    void Start()
    {
        if (controller == null || health == null)
        {
            Debug.LogError("Setup Error: Missing component(s)!");
        }
        trans = this.transform;
        direction = new Vector2(1f, 0f);
    }

    /// <summary>
    /// True when no checkingEdge is set or the line to it hits collsionMask ground; false means a
    /// ledge ahead and makes MoveHorizontally turn around.
    /// </summary>
    private bool CheckingEdge()
    {
        if (checkingEdge == null)
            return true;
        Debug.DrawLine(trans.position, checkingEdge.position, Color.yellow);
        return Physics2D.Linecast(trans.position, checkingEdge.position, collsionMask);
    }

    void OnBecameVisible()
    {
        this.enabled = true;
        // Each reappearance starts a new state machine from whatever state behaviours holds.
        this.StartCoroutine(EnemyFSM());
    }
    void OnBecameInvisible()
    {
        this.enabled = false;
        // Stops every coroutine this component started, including EnemyFSM, the current state and
        // any Shoot, then zeroes force so the enemy doesn't drift.
        this.StopAllCoroutines();
        this.controller.SetHorizontalForce(0);
    }
    IEnumerator EnemyFSM()
    {
        if (health.IsDead == true)
            yield break;

        while (true)
        {
            // Started by name, so each ENEMYSTATES value must match a method here exactly;
            // renaming either breaks it.
            yield return StartCoroutine(behaviours.ToString());
        }
    }
    IEnumerator IDLE()
    {
        MoveHorizontally(0);
        while (behaviours == ENEMYSTATES.IDLE)
        {
            yield return new WaitForSeconds(1f);
            yield return new WaitForSeconds(1f);
        }
        if (isDetectedPlayer() == true)
        {
        }
        yield break;
    }

    IEnumerator PATROL()
    {
        yield return new WaitForSeconds(0.5f);
        while (behaviours == ENEMYSTATES.PATROL)
        {
            // WaitForSeconds(0) still yields, so the loop runs about once per frame.
            yield return new WaitForSeconds(0f);
            MoveHorizontally(walkSpeed);
            if (isDetectedPlayer() == true)
            {
                MoveHorizontally(0);
                switch (types)
                {
                    case ENEMYTYPES.TYPE2:
                        behaviours = ENEMYSTATES.ENRAGE;
                        break;
                    case ENEMYTYPES.TYPE3:
                        behaviours = ENEMYSTATES.ATTACK;
                        break;
                    case ENEMYTYPES.TYPE4:
                        behaviours = ENEMYSTATES.DEFEND;
                        break;
                    case ENEMYTYPES.TYPE5:
                        behaviours = ENEMYSTATES.JUMP;
                        break;
                    default:
                        break;
                }
            }
        }
        yield break;
    }
    IEnumerator ENRAGE()
    {
        while (behaviours == ENEMYSTATES.ENRAGE)
        {
            yield return new WaitForSeconds(0f);
            MoveHorizontally(runSpeed);

            // The countdown runs even while the player is seen; leaving needs both an expired
            // timer and no sighting.
            enrageTime -= Time.deltaTime;
            if (isDetectedPlayer() == false && enrageTime <= 0)
                break;
        }
        MoveHorizontally(0);
        behaviours = ENEMYSTATES.PATROL;
        // enrageTime is shared: DEFEND resets it to 4 and JUMP to 1, so an ENRAGE right after JUMP
        // can end after about a second.
        enrageTime = 4f;
        yield break;
    }
    IEnumerator ATTACK()
    {
        yield return new WaitForSeconds(0.1f);

        while (behaviours == ENEMYSTATES.ATTACK)
        {
            yield return new WaitForSeconds(0);
            yield return new WaitForSeconds(0.5f);
            // Shoots at level about every half second while the player stays in sight; with no Gun
            // it only watches.
            if (GetComponent<Gun>() != null)
                StartCoroutine(GetComponent<Gun>().Shoot(level));
            if (isDetectedPlayer() == false)
            {

                behaviours = ENEMYSTATES.PATROL;
            }
        }
        yield break;
    }

    IEnumerator DEFEND()
    {
        yield return new WaitForSeconds(1f);

        while (behaviours == ENEMYSTATES.DEFEND)
        {
            controller.SetHorizontalForce(0);
            anim.SetBool("IsDefend", true);
            health.canBeDamaged = false;
            yield return new WaitForSeconds(0);
            yield return new WaitForSeconds(0);
            // With two frame yields per pass, deltaTime is subtracted about every other frame, so
            // a value of 4 lasts roughly 8 seconds.
            enrageTime -= Time.deltaTime;
            if (isDetectedPlayer() == false && enrageTime <= 0)
            {

                behaviours = ENEMYSTATES.PATROL;
                enrageTime = 4;
            }
        }
        anim.SetBool("IsDefend", false);
        health.canBeDamaged = true;
        yield break;
    }

    IEnumerator JUMP()
    {
        yield return new WaitForSeconds(0.5f);

        while (behaviours == ENEMYSTATES.JUMP)
        {
            yield return new WaitForSeconds(0f);
            if (controller.CanJump)
                controller.EnemyJump();
            yield return new WaitForSeconds(0f);
            enrageTime -= Time.deltaTime;

            if (isDetectedPlayer() == false && enrageTime <= 0)
            {

                behaviours = ENEMYSTATES.PATROL;
                enrageTime = 1f;
            }
        }
        yield break;
    }
    void MoveHorizontally(float speed)
    {
        this.controller.SetHorizontalForce(direction.x * speed);
        // Sets x scale to ±1 from direction before the checks below can flip it, replacing any
        // other x scale.
        this.transform.localScale = new Vector3
            (Mathf.Sign(direction.x), this.transform.localScale.y, this.transform.localScale.z);

        if (startingPoint != null && endingPoint != null)
        {
            // Bounds set direction outright: past endingPoint it heads left, before startingPoint
            // it heads right; the wall and ledge check below can still reverse it.
            if (trans.position.x >= endingPoint.position.x)
            {
                this.direction.x = -1;
            }
            else if (trans.position.x <= startingPoint.position.x)
            {
                this.direction.x = 1;
            }
        }
        // Reverses when pushing into a wall on the side it moves toward, or when CheckingEdge
        // finds no ground ahead.
        if (controller.State.isCollidingLeft && (direction.x < 0) || (controller.State.isCollidingRight && (direction.x > 0))
            || CheckingEdge() == false)
        {
            this.direction = -direction;
        }
    }
    bool isDetectedPlayer()
    {
        // Casts along the facing; the first maskDetection hit must be on the Player layer, so
        // other masked colliders block sight.
        RaycastHit2D hit = Physics2D.Raycast(trans.position, (direction.x * Vector2.right), detectDistance, maskDetection);
        Debug.DrawRay(trans.position, (direction.x * Vector2.right) * detectDistance, Color.green);
        if (hit && hit.transform.gameObject.layer == LayerMask.NameToLayer("Player"))
            return true;
        return false;
    }
}
