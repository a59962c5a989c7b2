/*
 * Each frame after movement, places this object 30 units above the player, looking straight down
 * with the player's heading.
 */
using UnityEngine;
public class minimap : MonoBehaviour
{
    public Transform player;
    void LateUpdate()
    {
        Vector3 newPosition = player.position;
        newPosition.y = player.position.y + 30;
        transform.position = newPosition;

        transform.rotation = Quaternion.Euler(90f, player.eulerAngles.y, 0f);
    }
}
