using UnityEngine;

public class rotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() { }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.activeSelf)
        {
            // Turns 30 degrees per second about Z, whatever the frame rate.
            this.gameObject.transform.Rotate(new Vector3(0f, 0f, 30f * Time.deltaTime));
        }
    }
}
