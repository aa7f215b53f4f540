/*
 * Runs one level of the disc game. Awake registers the static instance and reads the level's
 * settings from an XML file in Resources. Start builds the row of pieces the player fires and a
 * ring of fixed pieces on the disc. Update turns each tap into a release of the waiting piece and
 * readies the next, using mtouchCount as an index into Arrows. playSuccessAnimation and
 * playImpacteffect end a round with a tween and then load the GameOver scene.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class playingGame : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the latest playingGame to wake replaces any earlier one.
    /// </summary>
    public static playingGame getIntance;

    public GameObject arrowText;
    public GameObject btn_touchStart;
    /// <summary>
    /// After n taps, Arrows[n-1] has been released and Arrows[n] readied.
    /// </summary>
    int mtouchCount = 0;
    public GameObject[] Arrows;

    /// <summary>
    /// Radius of the obstacle ring in the disc's local space; it is negative so the first piece
    /// sits straight below the centre.
    /// </summary>
    private float inballDistance = -162;

    [HideInInspector]
    public int modeType = 1;

    /// <summary>
    /// Next 1-based time and angleSpeed index the XML parser expects. They are never reset, so they
    /// carry across level elements in one file.
    /// </summary>
    private int forTimeID = 1;
    private int forAngeleID = 1;

    [HideInInspector]
    public int inballsNum = 12;
    [HideInInspector]
    public int outballsNum = 4;

    /// <summary>
    /// Set on mouse down and cleared on mouse up.
    /// </summary>
    private bool isClick = false;
    public GameObject arrowGameObject;
    public GameObject[] xian;
    public GameObject CircleGameObject;
    public GameObject ViewCircleGameObject;

    Tweener growTween;
    Tweener shrinkTween;

    [HideInInspector]
    public int changCount;
    [HideInInspector]
    public float[] time1;
    [HideInInspector]
    public float[] angleSpeed;
    public GameObject impacteffect;

    Tweener flashTween;

    void Awake()
    {
        getIntance = this;

        if (GameControl.getIntance.clckLevel==1)
        {
            btn_touchStart.SetActive(true);
        }

        // Must run in Awake so the piece counts hold the level's values before Start creates the
        // pieces.
        Load_Data_From_XML(GameControl.getIntance.clckLevel);
    }

    void Start() {
        createArrows(outballsNum);
        createObstacleArrows(inballsNum);
    }



    void Update() {
        // Checked ahead of the mode guard so the disc's rotation flag is cleared once the player
        // is dead.
        if (GameControl.getIntance.getGameMode() == GameMode.Dead)
        {
            CircleGameObject.GetComponent<localRotation>().isRotate = false;
        }


        if (GameControl.getIntance.getGameMode() != GameMode.gameplaying)
        {
            return;
        }
        

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    mtouchCount++;

                    // With 4 pieces, the first tap releases Arrows[0] and readies Arrows[1]. The
                    // fourth releases Arrows[3] and readies nothing, and later taps pass neither
                    // check.
                    if ((mtouchCount - 1) < Arrows.Length)
                    {
                        Arrows[mtouchCount - 1].GetComponent<ArrowControl>().isMove = true;
                        // The collider is enabled only on release, so waiting pieces take part in
                        // no collisions.
                        Arrows[mtouchCount - 1].GetComponent<PolygonCollider2D>().enabled = true;

                        Arrows[mtouchCount - 1].GetComponent<ArrowControl>().stopArrowMove();

                        showXian_zhi();
                    }

                    if (mtouchCount <= Arrows.Length - 1)
                    {
                        Arrows[mtouchCount].GetComponent<ArrowControl>().arrowMove();
                    }
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0) && !isClick)
            {

                mtouchCount++;
                if ((mtouchCount - 1) < Arrows.Length)
                {
                    Arrows[mtouchCount - 1].GetComponent<ArrowControl>().isMove = true;
                    Arrows[mtouchCount - 1].GetComponent<PolygonCollider2D>().enabled = true;

                    Arrows[mtouchCount - 1].GetComponent<ArrowControl>().stopArrowMove();

                    showXian_zhi();
                }

                if (mtouchCount <= Arrows.Length - 1)
                {
                    Arrows[mtouchCount].GetComponent<ArrowControl>().arrowMove();
                }
                isClick = true;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                isClick = false;
            }
        }

    }

    public void touchStartEnable()
    {
        btn_touchStart.SetActive(false);
    }



    //创建油炸烤
    void createArrows(int arrowCount) {
        Arrows = new GameObject[arrowCount];
        for (int i = 0; i < arrowCount; i++) {

            GameObject arrow = Instantiate(arrowGameObject, Vector3.zero, Quaternion.identity);

            if (this.gameObject)
            {

                arrow.transform.parent = this.gameObject.transform;
                // The first piece sits at y -230 with isStart set; all others share y -460.
                if (i == 0)
                {
                    arrow.transform.localPosition = new Vector3(0, -230, 0);
                    arrow.GetComponent<ArrowControl>().isStart = true;
                }
                else
                {
                    arrow.transform.localPosition = new Vector3(0, -460, 0);
                }
                arrow.transform.localScale = new Vector3(0.158f, 1.4f, 0.72f);
                Arrows[i] = arrow;
            }
        }
        // Only the last piece gets FinalArrow; the label starts at the full count, e.g. 4.
        Arrows[arrowCount - 1].GetComponent<ArrowControl>().FinalArrow = true;
        setArrowText(arrowCount);
    }


    //创建障碍物的箭头
    void createObstacleArrows(int arrowCount) {
        if (arrowCount == 0) {
            return;
        }
        // The pieces stand evenly around the disc: 12 give 30 degrees, 7 give about 51.4.
        float angle = 360f / arrowCount;
        for (int i = 1; i <= arrowCount; i++) {
            GameObject arrow = Instantiate(arrowGameObject, Vector3.zero, Quaternion.identity);
            // Obstacle pieces reuse the shot prefab without its ArrowControl. Parenting them to
            // CircleGameObject makes them follow its transform.
            Destroy(arrow.GetComponent<ArrowControl>());
            arrow.transform.parent = CircleGameObject.transform;
            arrow.transform.localScale = new Vector3(0.158f, 1.4f, 0.72f);
            if (i == 1)
            {
                arrow.transform.localPosition = new Vector3(0, inballDistance, 0);
                arrow.transform.localRotation = Quaternion.identity;
            }
            else
            {
                // Piece i goes to angle*(i-1) degrees on the ring, with x = r*sin(-a) and y =
                // r*cos(-a) for r = -162. With 12 pieces, i = 4 gives 90 degrees, lands at (162,
                // 0) and is rotated 90 degrees, so it faces the centre the same way the first
                // piece does.
                arrow.transform.localPosition = new Vector3(Mathf.Cos(-Mathf.Deg2Rad * angle * (i - 1)) * 0 + inballDistance * Mathf.Sin(-Mathf.Deg2Rad * angle * (i - 1)), inballDistance * Mathf.Cos(-Mathf.Deg2Rad * angle * (i - 1)), 0);
                arrow.transform.localRotation = Quaternion.Euler(0f, 0f, angle * (i - 1));
            }

            // Enabled at once, unlike shot pieces, so the ring collides from the start.
            arrow.GetComponent<PolygonCollider2D>().enabled = true;
        }
    }


    /// <summary>
    /// Invoke finds showXian_wan by its name, so renaming that method stops the swap back after
    /// 0.05 s.
    /// </summary>
    public void showXian_zhi()
    {
        xian[0].SetActive(true);
        xian[1].SetActive(false);
        Invoke("showXian_wan", 0.05f);
    }

    public void showXian_wan()
    {
        xian[0].SetActive(false);
        xian[1].SetActive(true);
    }

    public void playAnimation() {

        ViewCircleGameObject.GetComponent<localRotation>().impactAnimation();
        CircleGameObject.GetComponent<localRotation>().impactAnimation();
        setArrowText(outballsNum);




    }

    public void playSuccessAnimation()
    {
        setArrowText(outballsNum);

        // Recorded on GameControl before the GameOver scene loads at the end of the tweens.
        GameControl.getIntance.isGameSuccess = true;
        CircleGameObject.GetComponent<localRotation>().isRotate = false;
       



        // SetRelative makes these offsets: +0.25 and then -0.25, 0.05 s each, return the label to
        // its original size before GameOver loads.
        growTween = arrowText.transform.DOScale(new Vector3(0.25f, 0.25f, 0f), 0.05f).SetRelative().SetEase(Ease.OutCubic);


        growTween.onComplete = () =>
        {

            shrinkTween = arrowText.transform.DOScale(new Vector3(-0.25f, -0.25f, 0f), 0.05f).SetRelative().SetEase(Ease.OutCubic);



            shrinkTween.onComplete = () =>
            {

                SceneManager.LoadScene("GameOver");

            };

        };




    }





    public void Load_Data_From_XML(int currentLevel) {
        // Level 3, for example, loads the TextAsset Xml/level3 from Resources.
        ProcessGameDataFromXML(Resources.Load("Xml/level" + currentLevel) as TextAsset);
    }


    public void ProcessGameDataFromXML(TextAsset xmlString)
    {
        XmlDocument xmlDoc = new XmlDocument();


        xmlDoc.LoadXml(xmlString.text);

        XmlNodeList levels = xmlDoc.SelectSingleNode("plist").ChildNodes;

        // A later level element overwrites the earlier one's values, so the last in the file takes
        // effect.
        foreach (XmlElement level in levels)
        {


            modeType = System.Int32.Parse(level.GetAttribute("id"));

            foreach (XmlElement entry in level.ChildNodes)
            {
                // ChangeCount must come before any time or angleSpeed entry because it sizes both
                // arrays; a repeated ChangeCount would allocate fresh zero-filled arrays.
                if (entry.Name == "ChangeCount")
                {
                    changCount = System.Int32.Parse(entry.InnerText);
                    time1 = new float[changCount];
                    angleSpeed = new float[changCount];
                }


                // Entries are taken only in order: with ChangeCount 2, time1 then time2 fill slots
                // 0 and 1. A time3, or a time2 placed before time1, is ignored.
                if (entry.Name == ("time" + forTimeID) && forTimeID <= changCount)
                {
                    // InvariantCulture parses a dot as the decimal separator whatever the device
                    // locale.
                    time1[forTimeID - 1] = float.Parse(entry.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    forTimeID++;
                }

                if (entry.Name == ("angleSpeed" + forAngeleID) && forAngeleID <= changCount)
                {
                    angleSpeed[forAngeleID - 1] = float.Parse(entry.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    forAngeleID++;
                }
                if (entry.Name == "originBall")
                {
                    inballsNum = System.Int32.Parse(entry.InnerText);
                }

                if (entry.Name == "readyBall")
                {
                    outballsNum = System.Int32.Parse(entry.InnerText);
                }


                if (entry.Name == ("time" + forTimeID) && forTimeID <= changCount)
                {
                    time1[forTimeID - 1] = float.Parse(entry.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    forTimeID++;
                }

                if (entry.Name == ("angleSpeed" + forAngeleID) && forAngeleID <= changCount)
                {
                    angleSpeed[forAngeleID - 1] = float.Parse(entry.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    forAngeleID++;
                }



            }

        }

    }


    void setArrowText(int id)
    {
        if (id >= 0)
        {
            arrowText.GetComponent<Text>().text = id.ToString();
        }
    }


    public void restartBtn()
    {
        // Reset before reloading because Update ignores input in any other mode.
        GameControl.getIntance.setGameMode(GameMode.gameplaying);
        SceneManager.LoadScene("OOPS");
    }


    public void playImpacteffect()
    {
        // Counts 1, 2 and 3 show the interstitial on the third call and reset the count to 0.
        GameControl.getIntance.gameoverCount++;
        if (GameControl.getIntance.gameoverCount>=3)
        {
            ADControl._getinstance.showInterstitial();
            GameControl.getIntance.gameoverCount = 0;
        }

        GameControl.getIntance.isGameSuccess = false;
        ViewCircleGameObject.GetComponent<localRotation>().impactAnimation();
        CircleGameObject.GetComponent<localRotation>().impactAnimation();

        // This scale is absolute: the effect reaches 0.9 while fading to transparent over the same
        // 0.5 s, and GameOver loads when the scale tween ends.
        flashTween = impacteffect.transform.DOScale(new Vector3(0.9f, 0.9f, 0), 0.5f);

        impacteffect.GetComponent<Image>().DOFade(0, 0.5f);

        flashTween.onComplete = () =>
        {

            SceneManager.LoadScene("GameOver");

        };

    }



} 
