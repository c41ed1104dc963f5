/*
 * Component with empty Start and Update methods; it has no behaviour.
 */
using UnityEngine;

public class Multiplayer_CongratsPopUp : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

}
