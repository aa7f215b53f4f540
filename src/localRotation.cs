/*
 * Rotates the big circle through a repeating list of timed phases copied from playingGame, and
 * gives it a small bounce on impact.
 */
using UnityEngine;
using DG.Tweening;

public class localRotation : MonoBehaviour
{

    [HideInInspector]
    public bool isRotate = false;

    public float[] rotateSpeed;
    public float[] rotateSpeedTime;
    private float mTime = 0;
    private int rotateCount = 0;
    Tweener impactTween;

    // Start is called before the first frame update
    void Start()
    {

        // Only the object with this exact name copies changCount phases from playingGame and
        // starts rotating.
        if (this.gameObject.name == "Image_bigCircle_L")
        {
            isRotate = true;
            rotateSpeed = new float[playingGame.getIntance.changCount];
            rotateSpeedTime = new float[playingGame.getIntance.changCount];

            for (int i = 0; i < playingGame.getIntance.changCount; i++)
            {
                rotateSpeed[i] = playingGame.getIntance.angleSpeed[i];
                rotateSpeedTime[i] = playingGame.getIntance.time1[i];
            }
        }
      

    }

    void FixedUpdate()
    {
        if (isRotate)
        {

            if (mTime < rotateSpeedTime[rotateCount])
            {
                // Each phase turns rotateSpeed degrees spread over rotateSpeedTime seconds, so 90
                // over 2 s gives 45 degrees per second; inside FixedUpdate, Time.deltaTime is the
                // fixed step.
                transform.Rotate(Vector3.forward, (rotateSpeed[rotateCount]/ rotateSpeedTime[rotateCount]) * Time.deltaTime);
                mTime += Time.deltaTime;
            }
            else
            {
                mTime = 0;
                // After the last phase the index wraps to 0; the step that ends a phase does not
                // rotate.
                if (rotateCount < rotateSpeed.Length-1)
                {
                    rotateCount++;
                }
                else
                {
                    rotateCount = 0;
                }

            }

        }

    }

   

    public void impactAnimation()
    {
        // Moves up 10 units and then, on completion, back down 10, so the circle returns to where
        // it started.
        impactTween = transform.DOLocalMoveY(10, 0.05f).SetEase(Ease.OutCubic).SetRelative();
        impactTween.onComplete = delegate ()
        {
            transform.DOLocalMoveY(-10, 0.05f).SetEase(Ease.OutCubic).SetRelative();
        };
    }

    void animationSuccess()
    {
        impactTween.PlayBackwards();
    }
}
