// Stand-in for the ECPN push-notification plugin: no push service, so no device token.
using UnityEngine;

public class ECPNManager : MonoBehaviour
{
    public string GetDevToken()
    {
        return string.Empty;
    }
}
