using UnityEngine;


#if UNITY_ANDROID
using System.Security.Cryptography.X509Certificates;
#endif


namespace Prime31
{
	public class EtceteraManager : AbstractManager
	{
	}
}
