using UnityEngine;

/// <summary>
/// Turns the home screen camera around the truck it looks at when the player swipes left or right,
/// while swap is on.
/// </summary>
public class CameraMotar : MonoBehaviour
{
    public Transform lookAt;
    public bool swap = true;
    public float turnAngle = 45f;
    public float minSwipe = 50f;
    private Vector3 touchStart;

    void Update()
    {
        if (!swap)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            touchStart = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            float deltaX = Input.mousePosition.x - touchStart.x;
            swipeDirection direction = swipeDirection.None;
            if (deltaX > minSwipe)
            {
                direction = swipeDirection.Right;
            }
            else if (deltaX < -minSwipe)
            {
                direction = swipeDirection.Left;
            }

            if (direction == swipeDirection.Right)
            {
                Turn(turnAngle);
            }
            else if (direction == swipeDirection.Left)
            {
                Turn(-turnAngle);
            }
        }
    }

    void Turn(float angle)
    {
        Vector3 offset = transform.position - lookAt.position;
        float rad = angle * Mathf.Deg2Rad;
        transform.position = lookAt.position + new Vector3(offset.x * Mathf.Cos(rad) + offset.z * Mathf.Sin(rad), offset.y, offset.z * Mathf.Cos(rad) - offset.x * Mathf.Sin(rad));
        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + angle, 0f);
    }
}
