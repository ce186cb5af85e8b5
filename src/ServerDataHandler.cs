using UnityEngine;

public class ServerDataHandler : MonoBehaviour
{
}
