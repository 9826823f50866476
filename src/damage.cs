/*
 * Tracks damage on a chased object through a health bar. Each collision with a Player-tagged
 * object lowers the bar's fill by a quarter. From the frame the fill reaches zero, the effect is
 * shown, the chase car's rigidbody is frozen and the arrest object is activated. Every frame the
 * health canvas also turns toward the camera found at start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class damage : MonoBehaviour
{
    public Image health;
    public GameObject effect;
    public GameObject chase_car;
    public GameObject arrest;
    public GameObject rccCam;
    Transform CanvasHealth;
    float damager = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        RCC_Camera camera = FindObjectOfType<RCC_Camera>();
        if (camera != null && camera.gameObject)
        {
            rccCam = camera.gameObject;
        }
        CanvasHealth = transform.Find("CanvasHealth");

    }

    // Update is called once per frame
    void Update()
    {
        if (health.fillAmount == 0)
        {
            if (effect != null)
            {
                effect.SetActive(true);
            }

            if (chase_car != null)
            {
                chase_car.GetComponent<Rigidbody>().isKinematic = true;
            }

            arrest.SetActive(true);
        }
        if (rccCam != null && CanvasHealth != null)
        {
            CanvasHealth.LookAt(rccCam.transform.position, Vector3.up);
        }
    }

    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == "Player")
        {
            // Image clamps fillAmount to 0..1, so four hits from full (1 - 4 × 0.25) leave exactly
            // 0, the value the Update check compares against.
            health.fillAmount = health.fillAmount - 0.25f;
        }
    }
}
