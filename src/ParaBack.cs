/*
 * Shifts the background opposite to the camera's movement each frame, scaled by parallaxScale
 * times (parallaxReductionFactor + 1) and eased with Lerp. For example, with the camera moving +2
 * in x, scale 0.5 and factor 1, the target moves x by -2.
 */
using UnityEngine;

public class ParaBack : MonoBehaviour
{
    public float parallaxScale;
    public float parallaxReductionFactor;
    public float smoothing;

    Vector3 previousCamPos;

    void Start()
    {
        previousCamPos = CameraFollowPlayer.me.transform.position;
    }

    void Update()
    {
        float parallax = (previousCamPos.x - CameraFollowPlayer.me.transform.position.x) * parallaxScale;
        float parallaxY = (previousCamPos.y - CameraFollowPlayer.me.transform.position.y) * parallaxScale;

        float backgroundTargetPosX = transform.position.x + parallax * (parallaxReductionFactor + 1);
        float backgroundTargetPosY = transform.position.y + parallaxY * (parallaxReductionFactor + 1);

        Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgroundTargetPosY, transform.position.z);

        transform.position = Vector3.Lerp(transform.position, backgroundTargetPos, smoothing * Time.deltaTime);

        // Refreshed after use, so the next frame measures only that frame's camera movement.
        previousCamPos = CameraFollowPlayer.me.transform.position;
    }
}
