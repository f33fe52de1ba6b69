/*
 * Handles this object's trigger contacts with two tagged kinds of collider. An "Item_Obs" collider
 * gets an effect spawned at it and is switched off, along with its grandparent when that
 * grandparent has the same tag. A "jindan" collider raises a counter, vibrates, adds coins to the
 * run total, plays a sound, is reset through restore() and has a pooled object created at its
 * position. OnTriggerStay repeats OnTriggerEnter's steps for colliders that stay inside.
 */
using UnityEngine;

public class PropCollision : MonoBehaviour
{

    void Start()
    {

    }
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Item_Obs")
        {
            EffectControl._instance.CreateOne(other.transform, 5);
            if (other.transform.parent.parent.tag == "Item_Obs")
            {
                other.transform.parent.parent.gameObject.SetActive(false);
            }
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "jindan")
        {
            AppData.Instance.getGoldeggNum_100++;
            SDKTool._instan.Vibrations(50, true);
            // The speed is truncated to an int, multiplied by 5 and then halved: a speed that
            // truncates to 3 gives 15, and 15 / 2 is 7 by integer division.
            UserData._instance.getCoinNumOnce += 5 * (int)AppData.Instance.getSpeed / 2;
            AudioManager._instance.PlayAudioEffect("jindan");
            other.GetComponent<OtherItem>().restore();
            OtherPool._instance.Create(6, other.gameObject.transform);
        }
    }

    private void OnTriggerStay(Collider other)
    {


        if (other.gameObject.tag == "Item_Obs")
        {
            EffectControl._instance.CreateOne(other.transform, 5);
            if (other.transform.parent.parent.tag == "Item_Obs")
            {
                other.transform.parent.parent.gameObject.SetActive(false);
            }
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "jindan")
        {
            AppData.Instance.getGoldeggNum_100++;
            SDKTool._instan.Vibrations(50, true);
            UserData._instance.getCoinNumOnce += 5 * (int)AppData.Instance.getSpeed / 2;
            AudioManager._instance.PlayAudioEffect("jindan");
            other.GetComponent<OtherItem>().restore();
            OtherPool._instance.Create(6, other.gameObject.transform);
        }
    }
}
