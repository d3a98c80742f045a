/*
 * Clips the BoxCollider of every child of this object so that only the part of each child inside
 * the parent's rect, the view, stays hittable as the list scrolls vertically. MakeViewBorders
 * reads the view's world corners and builds two bands, each one button high, centred on the view's
 * top and bottom edges. InitializeDictionary records each child's world corners, collider and
 * previous position, and CutCollider makes the first cut. Afterwards Update rereads the corners
 * each frame and, for children inside a band, lets UpChangeForm or DownChangeForm resize the
 * collider by how far the child moved.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeMove : MonoBehaviour {

    /// <summary>
    /// Maps each child to its four world corners in Unity's order: bottom-left, top-left,
    /// top-right, bottom-right.
    /// </summary>
    private Dictionary<GameObject, Vector3[]> buttonsPos = new Dictionary<GameObject, Vector3[]>();
    /// <summary>
    /// Each child's |y| from the previous UpChangeForm or DownChangeForm call, indexed like
    /// boxColliders.
    /// </summary>
    private List<float> lastUpDistances = new List<float>();
    private List<float> lastDownDistances = new List<float>();
    /// <summary>
    /// Child colliders in child order; check pairs the nth key of buttonsPos with the nth entry
    /// here.
    /// </summary>
    private List<BoxCollider> boxColliders = new List<BoxCollider>();

    public Canvas canvas;

    /// <summary>
    /// Band edges in world y: the upper band spans view top ± half a button and the lower band view
    /// bottom ± half a button, so view top 5 and buttonLength 1 give 4.5 to 5.5.
    /// </summary>
    private float upperUpViewLimit;
    private float upperBottomviewLimit;
    private float bottomUpViewLimit;
    private float bottomBotViewLimit;
    /// <summary>
    /// World corners of the parent view; [0].y is its bottom edge and [1].y its top.
    /// </summary>
    private Vector3[] view = new Vector3[4];
    /// <summary>
    /// World height of the first child, taken as every button's height; it also caps collider
    /// height in Update.
    /// </summary>
    public float buttonLength;

    /// <summary>
    /// Running index shared with the collider methods; it is advanced per key and reset to 0 after
    /// each pass.
    /// </summary>
    private int check = 0;

    /// <summary>
    /// Set by MakeViewBorders once children exist; until then Update keeps retrying setup.
    /// </summary>
    public bool inital = false;

    /// <summary>
    /// Unclipped collider height of the first child, restored on buttons well inside the view.
    /// </summary>
    private float colliderbox;

    private void OnEnable()
    {
        canvas = this.transform.root.GetComponentInChildren<Canvas>();

        // Setup needs at least one child; without children, Update performs it once they appear.
        if (this.transform.childCount > 0)
        {
            InitializeDictionary();

            MakeViewBorders();
            CutCollider();
        }
    }

    /// <summary>
    /// Empties every collection before rebuilding, so each list again holds one entry per child and
    /// Add meets no existing keys.
    /// </summary>
    public void ReInit()
    {
        if (this.transform.childCount > 0)
        {
            canvas = this.transform.root.GetComponentInChildren<Canvas>();

            lastUpDistances.Clear();
            lastDownDistances.Clear();
            boxColliders.Clear();

            buttonsPos.Clear();

            InitializeColliders();
            InitializeDictionary();

            MakeViewBorders();
            CutCollider();
        }
    }

    private void OnDisable()
    {
        // Restores every child collider to full height.
        buttonsPos.Clear();
        InitializeColliders();
    }

    void Update() {

        // Pressing A rebuilds all the setup.
        if (Input.GetKeyDown(KeyCode.A))
            ReInit();

        if (!inital && this.transform.childCount > 0)
        {
            InitializeDictionary();

            MakeViewBorders();
            CutCollider();
        }

        if (inital)
        {
            // Corners are rebuilt from scratch because Dictionary.Add throws on a key already
            // present.
            buttonsPos.Clear();

            #region Debug_lines
            // Debug guide lines, shown for 2.5 seconds in the Scene view.
            Debug.DrawLine(new Vector3(upperBottomviewLimit, upperUpViewLimit, 1.0f), new Vector3(upperBottomviewLimit, upperBottomviewLimit, 1.0f), Color.white, 2.5f);
            Debug.DrawLine(new Vector3(bottomBotViewLimit, bottomUpViewLimit, 1.0f), new Vector3(bottomBotViewLimit, bottomBotViewLimit, 1.0f), Color.white, 2.5f);

            Debug.DrawLine(new Vector3(view[0].x, view[0].y, 1f), new Vector3(view[1].x, view[1].y, 1f), Color.red, 2.5f);
            #endregion
            for (int i = 0; i < this.transform.childCount; i++)
            {
                RectTransform CountTrans = this.transform.GetChild(i).GetComponent<RectTransform>();
                Vector3[] corners = new Vector3[4];
                CountTrans.GetWorldCorners(corners);
                buttonsPos.Add(this.transform.GetChild(i).gameObject, corners);
            }

            foreach (GameObject _obj in buttonsPos.Keys)
            {
                //нижняя линия
                if (_obj.transform.position.y < bottomUpViewLimit && _obj.transform.position.y > bottomBotViewLimit)
                {
                    Vector3[] corners = new Vector3[4];
                    buttonsPos.TryGetValue(_obj, out corners);

                    // Measured from the view's bottom: distancetop is how much of the child lies
                    // above that edge, and distancebottom is negative while the child's bottom
                    // hangs below it. Both are scaled to collider units, so 0.3 world units on a
                    // canvas scaled 0.01 become 30.
                    float distancetop = corners[1].y - view[0].y;
                    float distancebottom = corners[0].y - view[0].y;

                    DownChangeForm(_obj, boxColliders[check], distancetop * (1 / canvas.transform.localScale.y), distancebottom * (1 / canvas.transform.localScale.y));                    
                }

                //верхняя линия
                if (_obj.transform.position.y < upperUpViewLimit && _obj.transform.position.y > upperBottomviewLimit)
                {
                    Vector3[] corners = new Vector3[4];
                    buttonsPos.TryGetValue(_obj, out corners);

                    // distancetop still comes from the view's bottom; distancebottom is negative
                    // by however far the child's top pokes above the view's top.
                    float distancetop = corners[1].y - view[0].y;
                    float distancebottom = view[1].y - corners[1].y;

                    UpChangeForm(_obj, boxColliders[check], distancetop * (1 / canvas.transform.localScale.y), distancebottom * (1 / canvas.transform.localScale.y));
                }

                //ниже нижней линии
                if (_obj.transform.position.y < bottomBotViewLimit)
                {
                    // Beyond the bottom band the collider collapses to height 1 and is disabled;
                    // the center line writes back the same values.
                    boxColliders[check].enabled = true;
                    boxColliders[check].size = new Vector3(boxColliders[check].size.x, 1f, boxColliders[check].size.z);
                    boxColliders[check].center = new Vector3(boxColliders[check].center.x, boxColliders[check].center.y, boxColliders[check].center.z);
                    boxColliders[check].enabled = false;
                }

                //выше верхней линии
                if (_obj.transform.position.y > upperUpViewLimit)
                {
                    // Beyond the top band the collider is collapsed and disabled the same way.
                    boxColliders[check].enabled = true;
                    boxColliders[check].size = new Vector3(boxColliders[check].size.x, 1f, boxColliders[check].size.z);
                    boxColliders[check].center = new Vector3(boxColliders[check].center.x, boxColliders[check].center.y, boxColliders[check].center.z);
                    boxColliders[check].enabled = false;
                }

                //внутри всего view
                if (_obj.transform.position.y < upperBottomviewLimit-5f && _obj.transform.position.y > bottomUpViewLimit+5f)
                {
                    boxColliders[check].enabled = true;
                    boxColliders[check].size = new Vector3(boxColliders[check].size.x, colliderbox, boxColliders[check].size.z);
                    boxColliders[check].center = new Vector3(boxColliders[check].center.x, 0, boxColliders[check].center.z);
                }

                // Any collider taller in world units than a button is reset to full height, which
                // limits growth from the band updates.
                if (boxColliders[check].size.y * canvas.transform.localScale.y > buttonLength)
                {
                    boxColliders[check].size = new Vector3(boxColliders[check].size.x, colliderbox, boxColliders[check].size.z);
                    boxColliders[check].center = new Vector3(boxColliders[check].center.x, 0, boxColliders[check].center.z);
                }

                check++;
            }

            check = 0;
        }

    }

    //ставит изначальные размеры колайдера
    private void InitializeColliders() 
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            // Sets every child collider back to colliderbox high; the two-argument Vector3
            // constructor also sets the z size to 0.
            this.transform.GetChild(i).GetComponent<BoxCollider>().size = new Vector3(this.transform.GetChild(i).GetComponent<BoxCollider>().size.x, colliderbox);
        }
    }

    //уменьшает коллайдер на нижней границе виев
    private void DownChangeForm(GameObject _obj, BoxCollider boxCollider, float dist, float centr)
    {
        boxCollider.enabled = true;

        // distance is how much |y| changed since the previous call for this child.
        float position = Mathf.Abs(_obj.transform.position.y);
        float distance = position - lastDownDistances[check];


        // A jump over 100, which includes a first call whose |y| exceeds 100 since the stored
        // value starts at 0, only records the position.
        if (distance > 100)
        {
            lastDownDistances[check] = position;
            return;
        }

        lastDownDistances[check] = position;

        

        // A collider at least 1 high grows by the movement, and its center follows half of centr.
        if (boxCollider.size.y >= 1f)
        {
            boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y + distance, boxCollider.size.z);
            boxCollider.center = new Vector3(boxCollider.center.x, -centr / 2, boxCollider.center.z);
        }

        // The height is then capped to dist, the visible part of the child, and it never goes
        // below 1.
        if (dist < boxCollider.size.y)
        {
            boxCollider.size = new Vector3(boxCollider.size.x, dist, boxCollider.size.z);
            boxCollider.center = new Vector3(boxCollider.center.x, -dist / 2, boxCollider.center.z);
        }

        if (boxCollider.size.y <= 1f)
        {
            boxCollider.size = new Vector3(boxCollider.size.x, 1f, boxCollider.size.z);
        }
    }

    //уменьшает коллайдер на верхней границе вьева
    private void UpChangeForm(GameObject _obj, BoxCollider boxCollider, float dist, float centr)
    {
        boxCollider.enabled = true;

        float position = Mathf.Abs(_obj.transform.position.y);
        // Same movement delta as DownChangeForm; here the collider shrinks by it.
        float distance = position - lastUpDistances[check];

        if (distance > 100)
        {
            lastUpDistances[check] = position;
            return;
        }

        lastUpDistances[check] = position;

        if (boxCollider.size.y >= 1f)
        {
            boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y - distance, boxCollider.size.z);
            boxCollider.center = new Vector3(boxCollider.center.x, centr / 2, boxCollider.center.z);
        }

        // Capped to the visible height dist and kept at least 1 high, as on the bottom edge.
        if (dist < boxCollider.size.y)
        {
            boxCollider.size = new Vector3(boxCollider.size.x, dist, boxCollider.size.z);
            boxCollider.center = new Vector3(boxCollider.center.x, -dist / 2, boxCollider.center.z);
        }

        if (boxCollider.size.y <= 1f)
        {
            boxCollider.size = new Vector3(boxCollider.size.x, 1f, boxCollider.size.z);
        }
    }

    //инициализация массивов
    private void InitializeDictionary()
    {
        // Appends one entry per child to each collection without clearing them, so calling it
        // again needs the clears ReInit does first.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            RectTransform CountTrans = this.transform.GetChild(i).GetComponent<RectTransform>();
            Vector3[] corners = new Vector3[4];
            CountTrans.GetWorldCorners(corners);

            buttonsPos.Add(this.transform.GetChild(i).gameObject, corners);//GameObject,corners
            lastDownDistances.Add(0);
            lastUpDistances.Add(0);
            boxColliders.Add(this.transform.GetChild(i).gameObject.GetComponent<BoxCollider>());

        }
    }

    //создает рамки виев
    private void MakeViewBorders()
    {
        if (this.transform.childCount > 0)
        {
            inital = true;

            RectTransform masked = this.transform.parent.GetComponent<RectTransform>();

            RectTransform btn = this.transform.GetChild(0).GetComponent<RectTransform>();


            Vector3[] corners = new Vector3[4];

            masked.GetWorldCorners(view);
            btn.GetWorldCorners(corners);

            // Button height comes from the first child only, so all children are taken to share
            // it.
            buttonLength = corners[1].y - corners[0].y;
            colliderbox = this.transform.GetChild(0).GetComponent<BoxCollider>().size.y;
            upperUpViewLimit = view[1].y + buttonLength / 2;
            upperBottomviewLimit = view[1].y - buttonLength / 2;
            bottomBotViewLimit = view[0].y - buttonLength / 2;
            bottomUpViewLimit = view[0].y + buttonLength / 2;
        }
    }

    //проверка на режим ножниц
    private void CutCollider()
    {
        // Initial cut: a child straddling the top or bottom edge is trimmed to its visible part, a
        // child wholly beyond a band is collapsed and disabled, and a child inside the view is
        // left as it is.
        foreach (GameObject _obj in buttonsPos.Keys)
        {
            Vector3[] corners = new Vector3[4];
            if (_obj.transform.position.y > upperBottomviewLimit && _obj.transform.position.y < upperUpViewLimit)
            {
                buttonsPos.TryGetValue(_obj, out corners);
                CutUpVisible(_obj, corners, boxColliders[check]);
            }
            else if (_obj.transform.position.y < bottomUpViewLimit && _obj.transform.position.y > bottomBotViewLimit)
            {
                buttonsPos.TryGetValue(_obj, out corners);
                CutDownVisible(_obj, corners, boxColliders[check]);
            }

            else if(_obj.transform.position.y > upperUpViewLimit)
            {
                buttonsPos.TryGetValue(_obj, out corners);
                DisableUpBoxCol(_obj, boxColliders[check]);
            }
            else if(_obj.transform.position.y < bottomBotViewLimit)
            {
                buttonsPos.TryGetValue(_obj, out corners);
                DisableDownBoxCol(_obj, boxColliders[check]);
            }
            check++;
        }
        check = 0;
    }

    //режим ножниц вверх
    private void CutUpVisible(GameObject obj, Vector3[] corners, BoxCollider col)
    {
        // dist is how far the child's top pokes above the view's top, in collider units. Height
        // shrinks by it and the center moves down by half, so the bottom stays put: 100 high with
        // 20 outside gives 80 centered at -10.
        float dist = corners[1].y - view[1].y;
        dist *= 1 / canvas.transform.localScale.y;
        col = obj.GetComponent<BoxCollider>();
        col.size = new Vector3(col.size.x, col.size.y - dist, col.size.z);
        col.center = new Vector3(col.center.x, -(dist / 2), col.center.z);
    }

    //делает кнопку конца неактивной
    private void DisableUpBoxCol(GameObject obj, BoxCollider col)
    {
        // Collapses the collider to 1.01 high, moves it just past the lower end of its old extent
        // and disables it.
        float centr = -col.size.y / 2 - 1.01f;
        col.size = new Vector3(col.size.x, 1.01f, 1f);
        col.center = new Vector3(col.center.x, centr, col.center.z);
        col.enabled = false;        
    }

    private void DisableDownBoxCol(GameObject obj, BoxCollider col)
    {
        // Mirror of DisableUpBoxCol: the collapsed collider moves just past the upper end of its
        // old extent.
        float centr = col.size.y / 2 + 1.01f;
        col.size = new Vector3(col.size.x, 1.01f, 1f);
        col.center = new Vector3(col.center.x, centr, col.center.z);
        col.enabled = false;
    }
    //режим ножниц вниз
    private void CutDownVisible(GameObject obj, Vector3[] corners, BoxCollider col)
    {
        // Mirror of CutUpVisible for the bottom edge: the part below the view is removed and the
        // center moves up by half.
        float dist = view[0].y - corners[0].y;
        dist *=  1 / canvas.transform.localScale.y;
        col.size = new Vector3(col.size.x, col.size.y - dist, col.size.z);
        col.center = new Vector3(col.center.x, (dist / 2), col.center.z);
    }
}
