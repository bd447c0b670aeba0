using UnityEngine;

public class Rotate : MonoBehaviour
{
    float theta = 0;
    void Update()
    {
      // Adds 0.5 degrees per frame, so spin speed follows frame rate.
      theta += 0.5f;

       transform.rotation = Quaternion.Euler(new Vector3(0, theta, 0));

    //Prevent rotation amount from being too high and preventing precision.
    if(theta > 360) theta -= 360;
}
    }
