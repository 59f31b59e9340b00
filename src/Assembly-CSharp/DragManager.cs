using UnityEngine;

public class DragManager : MonoBehaviour
{
    public Transform targetTr;
    public bool clampV;
    public bool clampH;
    public float TOffset;
    public float BOffset;
    public float LOffset;
    public float ROffset;
    public bool minX = false;
    public float minXValue = -15.0f;
    public bool maxX = false;
    public float maxXValue = 15.0f;
    public bool minY = false;
    public float minYValue = -15.0f;
    public bool maxY = false;
    public float maxYValue = 15.0f;

    //Options.
    public bool goBackOnMouseUp;
    public bool useRigidbody;

    private Vector3 delta;
    private Vector3 originalPosition;

    private int fingerID;

    //For sendMessage's.
    [HideInInspector] public bool mouseDown;
    [HideInInspector] public bool mouseUp;

    private void Start()
    {
        originalPosition = targetTr.localPosition;
    }

    public void OnMouseDown()
    {
        mouseDown = true;

        fingerID = -1;

        delta = Vector3.zero;
        
        Vector3 mousePosition = Input.mousePosition;
        
        #if UNITY_IOS || UNITY_ANDROID
        
        if (Input.touches.Length == 0) return;
        
        fingerID = Input.touches[0].fingerId;
        
        Touch? touch = GetTouch(fingerID);
        
        if (touch != null)
        {
            mousePosition = touch.Value.position;
        }
        
        #endif
        
        Vector3 cameraPoint = Camera.main.WorldToScreenPoint(targetTr.position);
        
        mousePosition.z = cameraPoint.z;
        
        delta = targetTr.position - Camera.main.ScreenToWorldPoint(mousePosition);
    }

    public void OnMouseDrag()
    {
        Vector3 mousePosition = Input.mousePosition;
        
        #if UNITY_IOS || UNITY_ANDROID
        
        if (Input.touches.Length == 0) return;
        
        int currentFingerID = (Input.touches.Length == 1 && fingerID == -1) ? Input.touches[0].fingerId : fingerID;
        
        Touch? touch = GetTouch(currentFingerID);
        
        if (touch != null)
        {
            mousePosition = touch.Value.position;
        }
        
        #endif
        
        Vector3 cameraPoint = Camera.main.WorldToScreenPoint(targetTr.position);
        
        mousePosition.z = cameraPoint.z;
        
        Vector3 target = Camera.main.ScreenToWorldPoint(mousePosition) + delta;
        
        Vector3 target2 = new Vector3(clampH ? Mathf.Clamp(target.x, LOffset, ROffset) : target.x,
            clampV ? Mathf.Clamp(target.y, BOffset, TOffset) : target.y,
            clampH || clampV ? 0.0f : target.z);

        if (minX == true)
        {
            if (target2.x < minXValue)
            {
                target2 = new Vector3(minXValue, target2.y, target2.z);
            }
        }

        if (maxX == true)
        {
            if (target2.x > maxXValue)
            {
                target2 = new Vector3(maxXValue, target2.y, target2.z);
            }
        }

        if (minY == true)
        {
            if (target2.y < minYValue)
            {
                target2 = new Vector3(target2.x, minYValue, target2.z);
            }
        }

        if (maxY == true)
        {
            if (target2.y > maxYValue)
            {
                target2 = new Vector3(target2.x, maxYValue, target2.z);
            }
        }
        
        if (useRigidbody)
        {
            Rigidbody rgbd = targetTr.GetComponent<Rigidbody>();
            if (rgbd != null)
            {
                rgbd.MovePosition(target2);
            }
        }
        else
        {
            targetTr.position = target2;
        }
    }

    private Touch? GetTouch(int fingerID)
    {
        foreach (var touch in Input.touches)
        {
            if (touch.fingerId == fingerID)
            {
                return touch;
            }
        }
        
        return null;
    }
    
    public void OnMouseUp()
    {
        mouseUp = true;

        if (goBackOnMouseUp)
        {
            if (useRigidbody)
            {
                targetTr.localPosition = originalPosition;
                
                targetTr.GetComponent<Rigidbody>().MovePosition(targetTr.position);
            }
            else
            {
                targetTr.localPosition = originalPosition;
            }
        }
    }
}
