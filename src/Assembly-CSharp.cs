/// <summary>
/// Unity serializes the three public GameObject references, so they are assigned in the scene or
/// prefab data. The private fields are not serialized, so holdTime starts at 0 and copied at false
/// whenever the component is created.
/// </summary>
public class Level60 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject copy;
    
    public UnityEngine.GameObject elephant1;
    
    public UnityEngine.GameObject elephant2;
    
    private float holdTime;
    
    private bool copied;
}

public class Level64 : UnityEngine.MonoBehaviour
{
    public DropCheckComplete a;
    
    public DropCheckComplete b;
    
    public DropCheckComplete c;
}

public class Level65 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] circles;
}

public class Level68 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject stickSmoke;
    
    public UnityEngine.GameObject smokeLeft;
    
    public UnityEngine.GameObject smokeRight;
    
    public UnityEngine.Transform stick;
    
    public UnityEngine.Transform fire;
    
    public UnityEngine.Transform destinationLeft;
    
    public UnityEngine.Transform destinationRight;
    
    public UnityEngine.Transform mouseRight;
    
    public UnityEngine.Transform mouseLeft;
    
    private bool catched;
}

public class Level69 : UnityEngine.MonoBehaviour
{
    public DropCheckComplete dropCheck;
    
    public TMPro.TextMeshPro[] texts;
    
    public UnityEngine.GameObject[] lines;
    
    /// <summary>
    /// Unity serializes a public List&lt;int&gt;, so the starting contents of numbers come from the
    /// scene or prefab data rather than from a field initializer.
    /// </summary>
    public System.Collections.Generic.List<int> numbers;
    
    private bool playable;
}

public class Level70 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform[] balls;
    
    public System.Collections.Generic.List<UnityEngine.Transform> destinations;
    
    public TMPro.TextMeshPro text;
    
    /// <summary>
    /// Unity does not serialize a Dictionary. Because map also has no initializer, it stays null
    /// until code creates it, and its pairs are never stored in scene data.
    /// </summary>
    private System.Collections.Generic.Dictionary<UnityEngine.Transform, UnityEngine.Transform> map;

    /// <summary>
    /// This field is private and has no initializer, so originalBallPositions is null until code
    /// assigns a list.
    /// </summary>
    private System.Collections.Generic.List<UnityEngine.Vector3> originalBallPositions;

    /// <summary>
    /// numMove starts at 0 and playable at false, because neither field is serialized or
    /// initialized.
    /// </summary>
    private int numMove;
    
    private bool playable;
}

public class Level71 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform girl;
    
    public UnityEngine.Transform girlFoot;
    
    public UnityEngine.Transform cake;
    
    /// <summary>
    /// Vector3 is a struct, so originalPostition starts as the zero vector until code sets it.
    /// </summary>
    private UnityEngine.Vector3 originalPostition;

    private bool failed;
    
    private bool completed;
}

public class Level73 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform[] slots;
    
    public UnityEngine.Transform zero;
    
    public UnityEngine.GameObject myZero;
    
    public UnityEngine.GameObject wrong1;
    
    public UnityEngine.GameObject wrong2;
    
    private bool completeDraging;

    /// <summary>
    /// slotIndex starts at 0 and is not saved with the scene.
    /// </summary>
    private int slotIndex;

    private bool interactable;
}

public class Level76 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform[] positions;
    
    public UnityEngine.BoxCollider2D[] allCollider;

    private int index;
    
    /// <summary>
    /// result has no initializer, so it starts as null, not as an empty string.
    /// </summary>
    private string result;

    /// <summary>
    /// originalPositions is null until code assigns a list.
    /// </summary>
    private System.Collections.Generic.List<UnityEngine.Vector3> originalPositions;
    
    private bool interactable;
}

public class Level77 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform des1;
    
    public UnityEngine.Transform des2;
    
    public UnityEngine.Transform match1;
    
    public UnityEngine.Transform match2;
}

public class Level81 : UnityEngine.MonoBehaviour
{
    public TMPro.TextMeshPro text1;
    
    public TMPro.TextMeshPro text2;
    
    /// <summary>
    /// Both click counters start at 0 on each new instance because they are private and not
    /// serialized.
    /// </summary>
    private int redClick;
    
    private int blueClick;

    private bool interactable;
}

public class Level85 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform fridge;
    
    public UnityEngine.Transform giraffe;
}

public class Level86 : UnityEngine.MonoBehaviour
{
    public UnityEngine.SpriteRenderer giraffe;
}

public class Level87 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] targets;
}

public class Level88 : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform rabit;
    
    public UnityEngine.Transform carrot;
    
    public UnityEngine.GameObject left;
    
    public UnityEngine.GameObject right;
    
    public UnityEngine.GameObject jump;
    
    public Lifes lifes;

    /// <summary>
    /// originalPosition starts as the zero vector and failed as false until code sets them.
    /// </summary>
    private UnityEngine.Vector3 originalPosition;

    private bool failed;
}
