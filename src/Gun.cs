using UnityEngine;
using System.Collections;

public class Gun : MonoBehaviour
{
    public GameObject bullet;
    public Transform firePoint;
    public float bulletSpeed = 8;

    /// <summary>
    /// Fires level bullets, 0.1 s apart, in the direction the holder faces.
    /// </summary>
    public IEnumerator Shoot(int level)
    {
        for (int i = 0; i < level; i++)
        {
            GameObject clone = (GameObject)Instantiate(bullet, firePoint.position, firePoint.rotation);
            clone.rigidbody2D.velocity = new Vector2(Mathf.Sign(transform.localScale.x) * bulletSpeed, 0);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
