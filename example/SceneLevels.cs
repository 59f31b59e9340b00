using Framework.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZaldevoGames;

class Press : MonoBehaviour
{
    public UnityEvent down = new UnityEvent(), drag = new UnityEvent(), up = new UnityEvent();
    void OnMouseDown() => down.Invoke();
    void OnMouseDrag() => drag.Invoke();
    void OnMouseUp() => up.Invoke();
}

static partial class Scenes
{
    static GameObject lv;

    static void Level43_1() { }

    static void Level48_1() { }

    static GameObject Root(int number)
    {
        lv = Build.Object("Level" + number);
        lv.tag = "Object";
        return lv;
    }

    static T R<T>(int number) where T : Component => Root(number).AddComponent<T>();

    static GameObject O(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true)
    {
        var go = Build.Object(name, parent ?? lv);
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    static T C<T>(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true) where T : Component => O(name, parent, x, y, active).AddComponent<T>();

    static Press P(GameObject go, UnityAction up, UnityAction drag = null)
    {
        var p = go.AddComponent<Press>();
        if (up != null) p.up.AddListener(up);
        if (drag != null) p.drag.AddListener(drag);
        return p;
    }

    static DragManager D(GameObject go, bool back = false)
    {
        var d = go.AddComponent<DragManager>();
        d.targetTr = go.transform;
        d.goBackOnMouseUp = back;
        return d;
    }

    static Transform T(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true) => O(name, parent, x, y, active).transform;

    static RulerCheckComplete Ruler(float x, float y)
    {
        var r = C<RulerCheckComplete>("RulerCheck");
        r.gameObject.AddComponent<BoxCollider2D>();
        r.destination = T("Mark", r.gameObject, x, y);
        r.minDistance = 0.5f;
        return r;
    }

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

    static void Tap30(this GameObject obj) => obj.GetComponentInParent<Level30>().OnClick(obj);

    static void Shake45(this Transform choice) => choice.GetComponentInParent<Level45>().ChoiceClick(choice);

    public static GameObject LevelPrefab(int number)
    {
        lv = null;
        switch (number)
        {
            case 5:
                var l5 = R<Level5>(number);
                var r5 = Ruler(-2f, 2f);
                C<Animation>("Level5Anim", O("Girl5"));
                l5.target = T("Target", null, 2f, 2f);
                l5.target.localScale = Vector3.one * 2f;
                r5.target = P(D(O("Ruler", null, 3f, -3f)).gameObject, l5.CheckComplete).transform;
                break;
            case 10:
                Root(number);
                var fire = O("Fire", null, -2f, -3f);
                fire.layer = 2;
                fire.AddComponent<BoxCollider2D>();
                fire.AddComponent<Fire>();
                D(fire);
                var ice = O("Ice", null, 2f, 2f);
                ice.tag = "ice";
                ice.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
                Drop(ice, T("Key", null, 2f, 2f), T("KeySpot", null, 2f, -2f), null).minDistance = 10f;
                break;
            case 28:
                var l28 = R<Level28>(number);
                l28.bulbs = new GameObject[3];
                for (int i = 0; i < 3; i++) l28.bulbs[i] = O("Bulb" + (i + 1), null, i, 2f, false);
                l28.restTimes = new[] { 1f, 1f, 1f, 1f };
                Build.Button("StartButton", lv, l28.ButtonStart);
                Build.Button("PauseButton", lv, l28.ButtonPause);
                break;
            case 29:
                var l29 = R<Level29>(number);
                Ruler(-2f, 2f).target = P(D(O("Ruler", null, 3f, -3f)).gameObject, l29.CheckComplete).transform;
                l29.zoomManager = C<ZoomManager>("Zoom");
                break;
            case 30:
                var l30 = R<Level30>(number);
                C<Animation>("Cowgirl", null);
                O("Stamp", O("Paper", O("Board")), 0f, 0f, false);
                var np = Build.Object("NumberText", null, typeof(MeshRenderer)).AddComponent<TextMeshPro>();
                l30.numberPrefab = Build.Prefab(np.gameObject).GetComponent<TextMeshPro>();
                l30.numberColor = new Color(1f, 0f, 0f);
                for (int i = 0; i < 2; i++)
                {
                    var n = O("Number " + i + "(Clone)", null, i * 2 - 1);
                    n.AddComponent<PencilClick>();
                    P(n, n.Tap30);
                }
                break;
            case 31:
                var l31 = R<Level31>(number);
                l31.box = T("Box31");
                for (int i = 1; i <= 3; i++) O("Item" + i, l31.box.gameObject, i - 2, 0f);
                var q = O("Question31");
                P(D(q).gameObject, l31.OnQuestionTextEndDrag);
                break;
            case 32:
                var l32 = R<Level32>(number);
                Resources.Register("Star/Star", Build.Prefab(new GameObject("Star")));
                l32.hamster = T("Hamster");
                l32.hamsterHurt = T("HamsterHurt", null, 0f, 0f, false);
                var hamster = l32.hamster.gameObject.AddComponent<Hamster>();
                hamster.holes = new Transform[3];
                for (int i = 0; i < 3; i++) hamster.holes[i] = T("Hole" + (i + 1), null, i * 2 - 2, -2f);
                P(hamster.gameObject, hamster.OnClick);
                l32.hammer = C<HammerMove>("Hammer", null, 3f, 3f).transform;
                P(l32.hammer.gameObject, l32.Check).up.AddListener(hamster.OnHammer);
                break;
            case 36:
                var l36 = R<Level36>(number);
                C<Animation>("Cowgirl36");
                l36.fake = T("Fake", null, -3f, 0f);
                C<RotatePiece>("Piece", null, 3f, 0f);
                Ruler(-2f, 2f).target = P(D(O("Ruler", null, 3f, -3f)).gameObject, l36.CheckComplete).transform;
                break;
            case 37:
                var l37 = R<Level37>(number);
                l37.stick = T("Stick", null, 0f, 2f);
                var field = Build.Add<InputField>("AnswerField", lv);
                var enter = field.gameObject.AddComponent<EnterField>();
                enter.correctValue = "3";
                enter.onCorrect.AddListener(l37.OnCorrect);
                enter.onIncorrect.AddListener(field.gameObject.AddComponent<PencilClick>().OnFail);
                Build.Button("CheckButton", lv, enter.CheckCorrect);
                break;
            case 38:
                var l38 = R<Level38>(number);
                l38.chicken = T("Chicken");
                l38.house = T("House", null, 2f, 0f);
                C<Animation>("HouseAnim", l38.house.gameObject);
                break;
            case 39:
                var l39 = R<Level39>(number);
                l39.bag = Build.Image("Bag", lv).transform;
                l39.tom = T("Tom", null, 3f, 0f);
                l39.tomHoldBag = T("TomBag", null, 3f, 0f, false);
                l39.girl = T("Girl39", null, -3f, 0f);
                l39.girlMoving = T("GirlMoving", null, -3f, 0f, false);
                var handle = O("BagHandle", D(l39.bag.gameObject).gameObject);
                O("Money", handle, 0f, 0f, false);
                handle.AddComponent<DragChild>();
                Drop(handle, l39.bag, l39.tom, l39.OnComplete);
                break;
            case 43:
                var l43 = R<Level43>(number);
                l43.paint = C<SpriteRenderer>("Paint");
                l43.colors = new[] { new Color(1f, 0f, 0f), new Color(1f, 1f, 0f), Color.green, new Color(0f, 1f, 1f), new Color(0f, 0f, 1f), Color.white };
                l43.paint.color = new Color(1f, 0f, 0f);
                P(l43.paint.gameObject, l43.Clean);
                break;
            case 44:
                var l44 = R<Level44>(number);
                l44.orange = Build.Sprite("orange");
                l44.green = Build.Sprite("green");
                O("Lid");
                var above = C<SpriteRenderer>("Above", null, 0f, 1f);
                above.sprite = l44.orange;
                O("Gift", null, 0f, 0f, false);
                C<Animation>("Box44");
                l44.belowRenderer = C<SpriteRenderer>("Below", null, 0f, -1f);
                l44.belowRenderer.sprite = l44.orange;
                l44.number1 = C<TextMeshPro>("Number1", null, 1f, 1f);
                l44.number2 = C<TextMeshPro>("Number2", null, 1f, -1f);
                P(above.gameObject, l44.AboveClick).up.AddListener(l44.Check);
                P(l44.belowRenderer.gameObject, l44.BelowClick).up.AddListener(l44.Check);
                break;
            case 45:
                var l45 = R<Level45>(number);
                l45.choices = O("Choices");
                l45.god = O("God", null, 0f, 3f, false);
                O("Frame45");
                O("Answer45", null, 0f, 0f, false);
                l45.choiceListObj = new GameObject[4];
                for (int i = 0; i < 4; i++)
                {
                    var c = l45.choiceListObj[i] = O("Choice" + (i + 1), l45.choices, i - 1.5f, -3f);
                    c.AddComponent<DragCheckComplete>();
                    P(D(c).gameObject, c.transform.Shake45, l45.OnDrag);
                }
                break;
            case 48:
                var l48 = R<Level48>(number);
                l48.pigHead = C<SpriteRenderer>("PigHead", null, 0f, 1f);
                l48.pigHead.color = new Color(0f, 0.7704959f, 0.2150943f);
                l48.maxHeadColor = new Color(1f, 0f, 0f);
                l48.pigAwake = O("PigAwake", null, 0f, 0f, false);
                P(O("Pig"), l48.Released).down.AddListener(l48.Holding);
                break;
            case 49:
                var l49 = R<Level49>(number);
                l49.dog1 = O("Dog1");
                l49.dog2 = O("Dog2", null, 0f, 0f, false);
                P(l49.dog1, l49.TapDog);
                break;
            case 55:
                var l55 = R<Level55>(number);
                var parts = new[] { l55.tail = O("Tail"), l55.sad = O("Sad"), l55.happy = O("Happy") };
                foreach (var part in parts)
                    for (int i = 1; i <= 4; i++)
                    {
                        var bit = O(part.name + i, part, 0f, -3.65f);
                        bit.AddComponent<DragCheckComplete>();
                        P(D(bit, true).gameObject, null, l55.OnDrag);
                    }
                break;
            case 56:
                var l56 = R<Level56>(number);
                var pieces = new GameObject[2];
                for (int i = 0; i < 2; i++)
                {
                    var d = D(pieces[i] = O("Piece" + "AB"[i], null, i * 4 - 2f, -2f));
                    d.clampH = d.clampV = true;
                    d.LOffset = d.BOffset = -4f;
                    d.ROffset = d.TOffset = 4f;
                }
                var scene = O("Scene56");
                O("Sad56", scene);
                O("Happy56", scene, 0f, 0f, false);
                C<Animation>("Win56Anim", O("Win56", scene, 0f, 0f, false));
                for (int i = 0; i < 2; i++)
                {
                    var h = O("Handle" + "AB"[i], pieces[i]);
                    h.AddComponent<DragChild>();
                    var drop = Drop(h, pieces[i].transform, T("Slot" + "AB"[i], null, i * 4 - 2f, 2f), l56.CheckComplete);
                    if (i == 0) l56.a = drop; else l56.b = drop;
                }
                break;
            case 57:
                R<Level57>(number).hen = T("Hen");
                break;
            case 86:
                Root(number);
                C<Level86_Giraffe>("Giraffe");
                break;
            case 95:
                var l95 = R<Level95>(number);
                l95.switches = new GameObject[2];
                for (int i = 0; i < 2; i++)
                {
                    var sw = O("Switch" + (i + 1), null, i * 2 - 1);
                    sw.transform.eulerAngles = new Vector3(0f, 0f, 180f + 90f * i);
                    sw.AddComponent<RotatePiece>().onRotate.AddListener(l95.Check);
                    l95.switches[i] = sw;
                }
                break;
        }
        return lv == null ? null : Engine.MakePrefab(lv);
    }
}
