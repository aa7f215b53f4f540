/*
 * Moves one arrow toward the rotating circle and decides whether it sticks or crashes. arrowMove
 * gives a short upward tween and marks the arrow started. FixedUpdate then acts only while
 * GameControl's mode is gameplaying: it climbs while isMove is set and pins the arrow to
 * playingGame's circle once local y reaches -2.5. Touching another Arrow-tagged collider switches
 * the mode to Dead and spins the arrow away.
 */
using UnityEngine;
using DG.Tweening;

public class ArrowControl : MonoBehaviour
{
    bool mDotween = false;

    public float moveSpeed;
    public bool isStart = false;
    public bool isMove = false;

    /// <summary>
    /// Set on a collision; it stops all FixedUpdate handling, so a crashed arrow is never pinned.
    /// </summary>
    bool isSuccess = false;
    public bool FinalArrow = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {

        if (GameControl.getIntance.getGameMode()== GameMode.gameplaying&&isStart && !isSuccess)
        {

            // Snaps to exactly y -2.5 and parents to the circle so the arrow turns with it;
            // removing this component afterwards stops further movement checks.
            if (isMove && transform.localPosition.y >= -2.5f)
            {
                transform.localPosition = new Vector3(0, -2.5f, 0);
                transform.localRotation = Quaternion.identity;
                transform.parent = playingGame.getIntance.CircleGameObject.transform;
                isMove = false;
                isStart = false;
                playingGame.getIntance.outballsNum--;
                if (FinalArrow)
                {
                    soundControl.getInstance().playSuccess();
                    playingGame.getIntance.playSuccessAnimation();
                }
                else
                {
                    soundControl.getInstance().playChaqiu();
                    playingGame.getIntance.playAnimation();
                }

                Destroy(this.gameObject.GetComponent<ArrowControl>());
            }

            

            if (isMove)
            {
                // The arrow climbs at moveSpeed per second.
                transform.Translate(Vector3.up * moveSpeed * Time.deltaTime);
            }

        }

        
    }

    public void arrowMove()
    {
        // Does nothing while isMove is already set; the tween moves 230 units up from the current
        // position over 0.15 s.
        if (!isMove)
        {
            transform.DOLocalMoveY(230, 0.15f).SetEase(Ease.InOutQuad).SetRelative();
            
            isStart = true;
            
        }
    }

    public void stopArrowMove()
    {
        transform.DOPause();
    }

    public void ArrowRotate()
    {
        transform.DOLocalMove(new Vector3(300, -606, 0), 2f);
        transform.DORotate(new Vector3(0, 0, -1100), 2f);
    }
    

    private void OnTriggerEnter2D(Collider2D collision)
    {

        // The collider is disabled at once, so the same hit cannot trigger again while the
        // spin-away tween runs.
        if (collision.tag == "Arrow")
        {
            isSuccess = true;
            GameControl.getIntance.setGameMode(GameMode.Dead);
            this.gameObject.GetComponent<PolygonCollider2D>().enabled = false;

            playingGame.getIntance.playImpacteffect();

            ArrowRotate();

         soundControl.getInstance().playLose();
        }
    }

    void loseSource()
    {
        soundControl.getInstance().playLose();
    }
}
