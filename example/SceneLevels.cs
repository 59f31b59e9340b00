/*
 * Builds level prefabs from code. LevelPrefab takes a level number and creates a root object
 * through Root, which stores it in the shared static lv. It then adds named child pieces,
 * colliders, drag and press handlers, and wires their events to methods of the level script.
 * Piece, Ruler and the other helpers put new objects under lv when given no parent, so they must
 * run after Root within the same call. Numbers without a case get an empty root. The root is
 * passed to Build.Prefab, and that result is returned.
 */
using Framework.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZaldevoGames;

class Press : MonoBehaviour
{
    /// <summary>
    /// These events are created inline, so OnPress can add listeners right after AddComponent
    /// without a null check.
    /// </summary>
    public UnityEvent down = new UnityEvent(), drag = new UnityEvent(), up = new UnityEvent();
    public UnityEvent click = new UnityEvent();
    /// <summary>
    /// Becomes true once the pointer leaves the press position during a drag frame, and is cleared
    /// on release so the next press starts fresh.
    /// </summary>
    bool dragged;
    Vector3 pressed;
    void OnMouseDown() { pressed = Input.mousePosition; down.Invoke(); }
    /// <summary>
    /// The |= keeps the flag set even if the pointer comes back. Pressing at (100,100), dragging to
    /// (120,100) and then back to (100,100) leaves dragged true, so no click follows.
    /// </summary>
    void OnMouseDrag() { dragged |= Input.mousePosition != pressed; drag.Invoke(); }
    /// <summary>
    /// up always fires; click fires after it only for a press that never moved, and the flag resets
    /// last so the next press is judged on its own.
    /// </summary>
    void OnMouseUp() { up.Invoke(); if (!dragged) click.Invoke(); dragged = false; }
}

static partial class Scenes
{
    /// <summary>
    /// Root of the level being built. Each Root call overwrites it, and Piece uses it as the
    /// default parent.
    /// </summary>
    static GameObject lv;

    static void Level43_1() { }

    static void Level48_1() { }

    /// <summary>
    /// Names the root "Level" plus the number (for example "Level5"), tags it "Object" and makes it
    /// the current lv.
    /// </summary>
    static GameObject Root(int number)
    {
        lv = Build.Object("Level" + number);
        lv.tag = "Object";
        return lv;
    }

    /// <summary>
    /// Adds the level script to a new root, so calling this also resets lv.
    /// </summary>
    static T LevelScript<T>(int number) where T : Component => Root(number).AddComponent<T>();

    /// <summary>
    /// A null parent means lv. x and y are local to the parent with z at 0, and a piece built with
    /// active false starts hidden.
    /// </summary>
    static GameObject Piece(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true)
    {
        var go = Build.Object(name, parent ?? lv);
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Builds the piece, then adds T to it and returns the component; callers reach the object
    /// through .gameObject or .transform.
    /// </summary>
    static T Piece<T>(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true) where T : Component => Piece(name, parent, x, y, active).AddComponent<T>();

    /// <summary>
    /// up and drag are optional, and a null value adds no listener. The Press is returned so
    /// callers can add down or click listeners.
    /// </summary>
    static Press OnPress(GameObject go, UnityAction up, UnityAction drag = null)
    {
        var p = go.AddComponent<Press>();
        if (up != null) p.up.AddListener(up);
        if (drag != null) p.drag.AddListener(drag);
        return p;
    }

    /// <summary>
    /// The DragManager moves the object's own transform. back sets goBackOnMouseUp.
    /// </summary>
    static DragManager Draggable(GameObject go, bool back = false)
    {
        var d = go.AddComponent<DragManager>();
        d.targetTr = go.transform;
        d.goBackOnMouseUp = back;
        return d;
    }

    static Transform PieceTransform(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true) => Piece(name, parent, x, y, active).transform;

    /// <summary>
    /// Puts a "Mark" child at (x,y) under a new "RulerCheck" piece and makes it the destination.
    /// The caller must set target; checkComplete is then true when the target is within 0.5 of the
    /// mark.
    /// </summary>
    static RulerCheckComplete Ruler(float x, float y)
    {
        var r = Piece<RulerCheckComplete>("RulerCheck");
        r.gameObject.AddComponent<BoxCollider2D>();
        r.destination = PieceTransform("Mark", r.gameObject, x, y);
        r.minDistance = 0.5f;
        return r;
    }

    /// <summary>
    /// Adds DropCheckComplete to handle, which compares target with destination within 0.5 and
    /// checks automatically on mouse up. onComplete may be null, in which case no listener is
    /// added.
    /// </summary>
    static DropCheckComplete Drop(GameObject handle, Transform target, Transform destination, UnityAction onComplete)
    {
        var d = handle.AddComponent<DropCheckComplete>();
        d.target = target;
        d.destination = destination;
        d.minDistance = 0.5f;
        d.autoCheckOnMouseUp = true;
        if (onComplete != null) d.onComplete.AddListener(onComplete);
        return d;
    }

    /// <summary>
    /// GetComponentInParent searches the object and its ancestors, so the object must sit under a
    /// Level30 root or the call throws a NullReferenceException.
    /// </summary>
    static void Tap30(this GameObject obj) => obj.GetComponentInParent<Level30>().OnClick(obj);

    /// <summary>
    /// The choice transform must sit under a Level45 object, for the same reason as Tap30.
    /// </summary>
    static void Shake45(this Transform choice) => choice.GetComponentInParent<Level45>().ChoiceClick(choice);

    public static GameObject LevelPrefab(int number)
    {
        switch (number)
        {
            case 5:
                var l5 = LevelScript<Level5>(number);
                var r5 = Ruler(-2f, 2f);
                Piece<Animation>("Level5Anim", Piece("Girl5"));
                l5.target = PieceTransform("Target", null, 2f, 2f);
                l5.target.localScale = Vector3.one * 2f;
                // Draggable returns the DragManager, and .gameObject gets the Ruler piece back for
                // OnPress. Releasing the ruler calls l5.CheckComplete, and the ruler's transform
                // becomes the RulerCheck target.
                r5.target = OnPress(Draggable(Piece("Ruler", null, 3f, -3f)).gameObject, l5.CheckComplete).transform;
                break;
            case 10:
                // This level has no level script; only the root is created.
                Root(number);
                var fire = Piece("Fire", null, -2f, -3f);
                // Layer 2 is Unity's built-in Ignore Raycast layer.
                fire.layer = 2;
                fire.AddComponent<BoxCollider2D>();
                fire.AddComponent<Fire>();
                Draggable(fire);
                var ice = Piece("Ice", null, 2f, 2f);
                ice.tag = "ice";
                ice.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
                // Drop sets minDistance to 0.5, and this raises it to 10. Key (2,2) and KeySpot
                // (2,-2) are 4 apart in lv's local space.
                Drop(ice, PieceTransform("Key", null, 2f, 2f), PieceTransform("KeySpot", null, 2f, -2f), null).minDistance = 10f;
                break;
            case 28:
                var l28 = LevelScript<Level28>(number);
                l28.bulbs = new GameObject[3];
                // The bulbs sit at x 0, 1 and 2 with y 2, and all start hidden.
                for (int i = 0; i < 3; i++) l28.bulbs[i] = Piece("Bulb" + (i + 1), null, i, 2f, false);
                l28.restTimes = new[] { 1f, 1f, 1f, 1f };
                Build.Button("StartButton", lv, l28.ButtonStart);
                Build.Button("PauseButton", lv, l28.ButtonPause);
                break;
            case 29:
                var l29 = LevelScript<Level29>(number);
                // The ruler is wired as in case 5, but the RulerCheck is not kept in a variable.
                Ruler(-2f, 2f).target = OnPress(Draggable(Piece("Ruler", null, 3f, -3f)).gameObject, l29.CheckComplete).transform;
                l29.zoomManager = Piece<ZoomManager>("Zoom");
                break;
            case 30:
                var l30 = LevelScript<Level30>(number);
                Piece<Animation>("Cowgirl", null);
                // The inner calls run first, so Board holds Paper, which holds the hidden Stamp.
                Piece("Stamp", Piece("Paper", Piece("Board")), 0f, 0f, false);
                var np = Build.Object("NumberText", null, typeof(MeshRenderer)).AddComponent<TextMeshPro>();
                // The level script receives the TextMeshPro component of the prefab made from the
                // template, not the template itself.
                l30.numberPrefab = Build.Prefab(np.gameObject).GetComponent<TextMeshPro>();
                l30.numberColor = new Color(1f, 0f, 0f);
                for (int i = 0; i < 2; i++)
                {
                    // x = i*2-1 places the two numbers at -1 and 1.
                    var n = Piece("Number " + i + "(Clone)", null, i * 2 - 1);
                    n.AddComponent<PencilClick>();
                    // n.Tap30 binds the extension method to n, so each number passes itself to
                    // Level30.OnClick.
                    OnPress(n, n.Tap30);
                }
                break;
            case 31:
                var l31 = LevelScript<Level31>(number);
                l31.box = PieceTransform("Box31");
                // The items sit at x -1, 0 and 1 inside the box.
                for (int i = 1; i <= 3; i++) Piece("Item" + i, l31.box.gameObject, i - 2, 0f);
                OnPress(Draggable(Piece("Question31")).gameObject, l31.OnQuestionTextEndDrag);
                break;
            case 32:
                var l32 = LevelScript<Level32>(number);
                Resources.Register("Star/Star", Build.Prefab(new GameObject("Star")));
                l32.hamster = PieceTransform("Hamster");
                l32.hamsterHurt = PieceTransform("HamsterHurt", null, 0f, 0f, false);
                var hamster = l32.hamster.gameObject.AddComponent<Hamster>();
                hamster.holes = new Transform[3];
                // The holes sit at x -2, 0 and 2 with y -2.
                for (int i = 0; i < 3; i++) hamster.holes[i] = PieceTransform("Hole" + (i + 1), null, i * 2 - 2, -2f);
                OnPress(hamster.gameObject, hamster.OnClick);
                hamster.gameObject.AddComponent<BoxCollider2D>();
                l32.hammer = Piece<HammerMove>("Hammer", null, 3f, 3f).transform;
                // The trigger collider is what lets HammerMove get OnTriggerEnter2D and
                // OnTriggerExit2D.
                l32.hammer.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
                // Releasing the hammer runs l32.Check and then hamster.OnHammer, in the order the
                // listeners were added.
                OnPress(l32.hammer.gameObject, l32.Check).up.AddListener(hamster.OnHammer);
                break;
            case 36:
                var l36 = LevelScript<Level36>(number);
                Piece<Animation>("Cowgirl36");
                l36.fake = PieceTransform("Fake", null, -3f, 0f);
                Piece<RotatePiece>("Piece", null, 3f, 0f);
                Ruler(-2f, 2f).target = OnPress(Draggable(Piece("Ruler", null, 3f, -3f)).gameObject, l36.CheckComplete).transform;
                break;
            case 37:
                var l37 = LevelScript<Level37>(number);
                l37.stick = PieceTransform("Stick", null, 0f, 2f);
                var field = Build.Add<InputField>("AnswerField", lv);
                var enter = field.gameObject.AddComponent<EnterField>();
                enter.correctValue = "3";
                enter.onCorrect.AddListener(l37.OnCorrect);
                // A wrong answer calls PencilClick.OnFail, which plays the incorrect beep.
                enter.onIncorrect.AddListener(field.gameObject.AddComponent<PencilClick>().OnFail);
                Build.Button("CheckButton", lv, enter.CheckCorrect);
                break;
            case 38:
                var l38 = LevelScript<Level38>(number);
                l38.chicken = PieceTransform("Chicken");
                l38.house = PieceTransform("House", null, 2f, 0f);
                Piece<Animation>("HouseAnim", l38.house.gameObject);
                break;
            case 39:
                var l39 = LevelScript<Level39>(number);
                l39.bag = Build.Image("Bag", lv).transform;
                l39.tom = PieceTransform("Tom", null, 3f, 0f);
                l39.tomHoldBag = PieceTransform("TomBag", null, 3f, 0f, false);
                l39.girl = PieceTransform("Girl39", null, -3f, 0f);
                l39.girlMoving = PieceTransform("GirlMoving", null, -3f, 0f, false);
                // BagHandle is a child of the draggable bag. The drop check on the handle compares
                // the bag's position with Tom's.
                var handle = Piece("BagHandle", Draggable(l39.bag.gameObject).gameObject);
                Piece("Money", handle, 0f, 0f, false);
                handle.AddComponent<DragChild>();
                Drop(handle, l39.bag, l39.tom, l39.OnComplete);
                break;
            case 43:
                var l43 = LevelScript<Level43>(number);
                l43.paint = Piece<SpriteRenderer>("Paint");
                l43.colors = new[] { new Color(1f, 0f, 0f), new Color(1f, 1f, 0f), Color.green, new Color(0f, 1f, 1f), new Color(0f, 0f, 1f), Color.white };
                l43.paint.color = new Color(1f, 0f, 0f);
                OnPress(l43.paint.gameObject, l43.Clean);
                break;
            case 44:
                var l44 = LevelScript<Level44>(number);
                l44.orange = Build.Sprite("orange");
                l44.green = Build.Sprite("green");
                Piece("Lid");
                var above = Piece<SpriteRenderer>("Above", null, 0f, 1f);
                above.sprite = l44.orange;
                Piece("Gift", null, 0f, 0f, false);
                Piece<Animation>("Box44");
                l44.belowRenderer = Piece<SpriteRenderer>("Below", null, 0f, -1f);
                l44.belowRenderer.sprite = l44.orange;
                l44.number1 = Piece<TextMeshPro>("Number1", null, 1f, 1f);
                l44.number2 = Piece<TextMeshPro>("Number2", null, 1f, -1f);
                // Releasing Above calls AboveClick and then Check; Below below is wired the same
                // way.
                OnPress(above.gameObject, l44.AboveClick).up.AddListener(l44.Check);
                OnPress(l44.belowRenderer.gameObject, l44.BelowClick).up.AddListener(l44.Check);
                break;
            case 45:
                var l45 = LevelScript<Level45>(number);
                l45.choices = Piece("Choices");
                l45.god = Piece("God", null, 0f, 3f, false);
                Piece("Frame45");
                Piece("Answer45", null, 0f, 0f, false);
                l45.choiceListObj = new GameObject[4];
                for (int i = 0; i < 4; i++)
                {
                    // x = i-1.5 gives -1.5, -0.5, 0.5 and 1.5 under Choices.
                    var c = l45.choiceListObj[i] = Piece("Choice" + (i + 1), l45.choices, i - 1.5f, -3f);
                    c.AddComponent<DragCheckComplete>();
                    // There is no up listener. Moving reports to OnDrag, and a press without
                    // movement clicks, which sends the choice to Shake45.
                    OnPress(Draggable(c).gameObject, null, l45.OnDrag).click.AddListener(c.transform.Shake45);
                }
                break;
            case 48:
                var l48 = LevelScript<Level48>(number);
                l48.pigHead = Piece<SpriteRenderer>("PigHead", null, 0f, 1f);
                l48.pigHead.color = new Color(0f, 0.7704959f, 0.2150943f);
                l48.maxHeadColor = new Color(1f, 0f, 0f);
                l48.pigAwake = Piece("PigAwake", null, 0f, 0f, false);
                // Pressing calls Holding and releasing calls Released.
                OnPress(Piece("Pig"), l48.Released).down.AddListener(l48.Holding);
                break;
            case 49:
                var l49 = LevelScript<Level49>(number);
                l49.dog1 = Piece("Dog1");
                l49.dog2 = Piece("Dog2", null, 0f, 0f, false);
                OnPress(l49.dog1, l49.TapDog);
                break;
            case 55:
                var l55 = LevelScript<Level55>(number);
                // The assignments inside the array store each part in the level's fields as well.
                var parts = new[] { l55.tail = Piece("Tail"), l55.sad = Piece("Sad"), l55.happy = Piece("Happy") };
                foreach (var part in parts)
                    for (int i = 1; i <= 4; i++)
                    {
                        // Gives 12 bits named Tail1 to Happy4, each at (0,-3.65) under its part
                        // and returning to place when released.
                        var bit = Piece(part.name + i, part, 0f, -3.65f);
                        bit.AddComponent<DragCheckComplete>();
                        OnPress(Draggable(bit, true).gameObject, null, l55.OnDrag);
                    }
                break;
            case 56:
                var l56 = LevelScript<Level56>(number);
                var pieces = new GameObject[2];
                for (int i = 0; i < 2; i++)
                {
                    // "AB"[i] yields 'A' or 'B'. The pieces start at x -2 and 2.
                    var d = Draggable(pieces[i] = Piece("Piece" + "AB"[i], null, i * 4 - 2f, -2f));
                    d.clampH = d.clampV = true;
                    // Dragging is clamped with offsets of -4 on the left and bottom and 4 on the
                    // right and top.
                    d.LOffset = d.BOffset = -4f;
                    d.ROffset = d.TOffset = 4f;
                }
                var scene = Piece("Scene56");
                Piece("Sad56", scene);
                Piece("Happy56", scene, 0f, 0f, false);
                Piece<Animation>("Win56Anim", Piece("Win56", scene, 0f, 0f, false));
                for (int i = 0; i < 2; i++)
                {
                    var h = Piece("Handle" + "AB"[i], pieces[i]);
                    h.AddComponent<DragChild>();
                    // SlotA and SlotB sit at x -2 and 2 with y 2. Each drop reports to
                    // l56.CheckComplete.
                    var drop = Drop(h, pieces[i].transform, PieceTransform("Slot" + "AB"[i], null, i * 4 - 2f, 2f), l56.CheckComplete);
                    if (i == 0) l56.a = drop; else l56.b = drop;
                }
                break;
            case 57:
                LevelScript<Level57>(number).hen = PieceTransform("Hen");
                break;
            case 86:
                Root(number);
                Piece<Level86_Giraffe>("Giraffe");
                break;
            case 95:
                var l95 = LevelScript<Level95>(number);
                l95.switches = new GameObject[2];
                for (int i = 0; i < 2; i++)
                {
                    var sw = Piece("Switch" + (i + 1), null, i * 2 - 1);
                    // Switch1 starts at 180 degrees and Switch2 at 270.
                    sw.transform.eulerAngles = new Vector3(0f, 0f, 180f + 90f * i);
                    // Each click turns the switch 90 degrees and then runs l95.Check.
                    sw.AddComponent<RotatePiece>().onRotate.AddListener(l95.Check);
                    l95.switches[i] = sw;
                }
                break;
            default:
                Root(number);
                break;
        }
        // lv is always the root created earlier in this call.
        return Build.Prefab(lv);
    }
}
