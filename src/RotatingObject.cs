/*
 * Spins _obj by amount degrees each frame about its forward axis; with isRandomRot set, the
 * direction flips each time more than three seconds have accumulated.
 */
using UnityEngine;

public class RotatingObject : MonoBehaviour
{
    [SerializeField]
    private RectTransform _obj;
    public float amount;
    public bool isRandomRot;
    private float waitingtime;
    void Update()
    {
        if (!gameObject.activeSelf) return;
        if(isRandomRot)
        {
            if(waitingtime>3)
            {
                amount *=-1;
                waitingtime =0;
            }
            waitingtime +=Time.deltaTime;
        }
        _obj.Rotate(_obj.forward, amount);        
    }
}
