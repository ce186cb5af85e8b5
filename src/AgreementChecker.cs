using UnityEngine;

public class AgreementChecker : MonoBehaviour
{
}
