// Stand-in for the ECPN push-notification plugin: no push service behind it; the device token is
// the one this device keeps (made from its unique identifier), as a registered device gives.
using UnityEngine;

public class ECPNManager : MonoBehaviour
{
    public string GetDevToken()
    {
        return "ecpn-" + SystemInfo.deviceUniqueIdentifier;
    }
}
