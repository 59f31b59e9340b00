public class Level60 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002A5 RID: 677
    // (Offset: 0xC)
    public UnityEngine.GameObject copy;
    
    // Token: 0x040002A6 RID: 678
    // (Offset: 0x10)
    public UnityEngine.GameObject elephant1;
    
    // Token: 0x040002A7 RID: 679
    // (Offset: 0x14)
    public UnityEngine.GameObject elephant2;
    
    // Token: 0x040002A8 RID: 680
    // (Offset: 0x18)
    private float holdTime;
    
    // Token: 0x040002A9 RID: 681
    // (Offset: 0x1C)
    private bool copied;
}

public class Level64 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002AA RID: 682
    // (Offset: 0xC)
    public DropCheckComplete a;
    
    // Token: 0x040002AB RID: 683
    // (Offset: 0x10)
    public DropCheckComplete b;
    
    // Token: 0x040002AC RID: 684
    // (Offset: 0x14)
    public DropCheckComplete c;
}

public class Level65 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002AD RID: 685
    // (Offset: 0xC)
    public UnityEngine.GameObject[] circles;
}

public class Level68 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002AE RID: 686
    // (Offset: 0xC)
    public UnityEngine.GameObject stickSmoke;
    
    // Token: 0x040002AF RID: 687
    // (Offset: 0x10)
    public UnityEngine.GameObject smokeLeft;
    
    // Token: 0x040002B0 RID: 688
    // (Offset: 0x14)
    public UnityEngine.GameObject smokeRight;
    
    // Token: 0x040002B1 RID: 689
    // (Offset: 0x18)
    public UnityEngine.Transform stick;
    
    // Token: 0x040002B2 RID: 690
    // (Offset: 0x1C)
    public UnityEngine.Transform fire;
    
    // Token: 0x040002B3 RID: 691
    // (Offset: 0x20)
    public UnityEngine.Transform destinationLeft;
    
    // Token: 0x040002B4 RID: 692
    // (Offset: 0x24)
    public UnityEngine.Transform destinationRight;
    
    // Token: 0x040002B5 RID: 693
    // (Offset: 0x28)
    public UnityEngine.Transform mouseRight;
    
    // Token: 0x040002B6 RID: 694
    // (Offset: 0x2C)
    public UnityEngine.Transform mouseLeft;
    
    // Token: 0x040002B7 RID: 695
    // (Offset: 0x30)
    private bool catched;
}

public class Level69 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002B8 RID: 696
    // (Offset: 0xC)
    public DropCheckComplete dropCheck;
    
    // Token: 0x040002B9 RID: 697
    // (Offset: 0x10)
    public TMPro.TextMeshPro[] texts;
    
    // Token: 0x040002BA RID: 698
    // (Offset: 0x14)
    public UnityEngine.GameObject[] lines;
    
    // Token: 0x040002BB RID: 699
    // (Offset: 0x18)
    public System.Collections.Generic.List<int> numbers;
    
    // Token: 0x040002BC RID: 700
    // (Offset: 0x1C)
    private bool playable;
}

public class Level70 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002BD RID: 701
    // (Offset: 0xC)
    public UnityEngine.Transform[] balls;
    
    // Token: 0x040002BE RID: 702
    // (Offset: 0x10)
    public System.Collections.Generic.List<UnityEngine.Transform> destinations;
    
    // Token: 0x040002BF RID: 703
    // (Offset: 0x14)
    public TMPro.TextMeshPro text;
    
    // Token: 0x040002C0 RID: 704
    // (Offset: 0x18)
    private System.Collections.Generic.Dictionary<UnityEngine.Transform, UnityEngine.Transform> map;

    // Token: 0x040002C1 RID: 705
    // (Offset: 0x1C)
    private System.Collections.Generic.List<UnityEngine.Vector3> originalBallPositions;

    // Token: 0x040002C2 RID: 706
    // (Offset: 0x20)
    private int numMove;
    
    // Token: 0x040002C3 RID: 707
    // (Offset: 0x24)
    private bool playable;
}

public class Level71 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002C4 RID: 708
    // (Offset: 0xC)
    public UnityEngine.Transform girl;
    
    // Token: 0x040002C5 RID: 709
    // (Offset: 0x10)
    public UnityEngine.Transform girlFoot;
    
    // Token: 0x040002C6 RID: 710
    // (Offset: 0x14)
    public UnityEngine.Transform cake;
    
    // Token: 0x040002C7 RID: 711
    // (Offset: 0x18)
    private UnityEngine.Vector3 originalPostition;

    // Token: 0x040002C8 RID: 712
    // (Offset: 0x24)
    private bool failed;
    
    // Token: 0x040002C9 RID: 713
    // (Offset: 0x25)
    private bool completed;
}

public class Level73 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002CA RID: 714
    // (Offset: 0xC)
    public UnityEngine.Transform[] slots;
    
    // Token: 0x040002CB RID: 715
    // (Offset: 0x10)
    public UnityEngine.Transform zero;
    
    // Token: 0x040002CC RID: 716
    // (Offset: 0x14)
    public UnityEngine.GameObject myZero;
    
    // Token: 0x040002CD RID: 717
    // (Offset: 0x18)
    public UnityEngine.GameObject wrong1;
    
    // Token: 0x040002CE RID: 718
    // (Offset: 0x1C)
    public UnityEngine.GameObject wrong2;
    
    // Token: 0x040002CF RID: 719
    // (Offset: 0x20)
    private bool completeDraging;

    // Token: 0x040002D0 RID: 720
    // (Offset: 0x24)
    private int slotIndex;

    // Token: 0x040002D1 RID: 721
    // (Offset: 0x28)
    private bool interactable;
}

public class Level76 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002D2 RID: 722
    // (Offset: 0xC)
    public UnityEngine.Transform[] positions;
    
    // Token: 0x040002D3 RID: 723
    // (Offset: 0x10)
    public UnityEngine.BoxCollider2D[] allCollider;

    // Token: 0x040002D4 RID: 724
    // (Offset: 0x14)
    private int index;
    
    // Token: 0x040002D5 RID: 725
    // (Offset: 0x18)
    private string result;

    // Token: 0x040002D6 RID: 726
    // (Offset: 0x1C)
    private System.Collections.Generic.List<UnityEngine.Vector3> originalPositions;
    
    // Token: 0x040002D7 RID: 727
    // (Offset: 0x20)
    private bool interactable;
}

public class Level77 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002D8 RID: 728
    // (Offset: 0xC)
    public UnityEngine.Transform des1;
    
    // Token: 0x040002D9 RID: 729
    // (Offset: 0x10)
    public UnityEngine.Transform des2;
    
    // Token: 0x040002DA RID: 730
    // (Offset: 0x14)
    public UnityEngine.Transform match1;
    
    // Token: 0x040002DB RID: 731
    // (Offset: 0x18)
    public UnityEngine.Transform match2;
}

public class Level81 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002DC RID: 732
    // (Offset: 0xC)
    public TMPro.TextMeshPro text1;
    
    // Token: 0x040002DD RID: 733
    // (Offset: 0x10)
    public TMPro.TextMeshPro text2;
    
    // Token: 0x040002DE RID: 734
    // (Offset: 0x14)
    private int redClick;
    
    // Token: 0x040002DF RID: 735
    // (Offset: 0x18)
    private int blueClick;

    // Token: 0x040002E0 RID: 736
    // (Offset: 0x1C)
    private bool interactable;
}

public class Level85 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002E1 RID: 737
    // (Offset: 0xC)
    public UnityEngine.Transform fridge;
    
    // Token: 0x040002E2 RID: 738
    // (Offset: 0x10)
    public UnityEngine.Transform giraffe;
}

public class Level86 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002E3 RID: 739
    // (Offset: 0xC)
    public UnityEngine.SpriteRenderer giraffe;
}

public class Level87 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002E4 RID: 740
    // (Offset: 0xC)
    public UnityEngine.GameObject[] targets;
}

public class Level88 : UnityEngine.MonoBehaviour
{
    // Token: 0x040002E5 RID: 741
    // (Offset: 0xC)
    public UnityEngine.Transform rabit;
    
    // Token: 0x040002E6 RID: 742
    // (Offset: 0x10)
    public UnityEngine.Transform carrot;
    
    // Token: 0x040002E7 RID: 743
    // (Offset: 0x14)
    public UnityEngine.GameObject left;
    
    // Token: 0x040002E8 RID: 744
    // (Offset: 0x18)
    public UnityEngine.GameObject right;
    
    // Token: 0x040002E9 RID: 745
    // (Offset: 0x1C)
    public UnityEngine.GameObject jump;
    
    // Token: 0x040002EA RID: 746
    // (Offset: 0x20)
    public Lifes lifes;

    // Token: 0x040002EB RID: 747
    // (Offset: 0x24)
    private UnityEngine.Vector3 originalPosition;

    // Token: 0x040002EC RID: 748
    // (Offset: 0x30)
    private bool failed;
}
