// Stand-in for the TiltingPoint publisher SDK (device info): the advertising id, a stable id made from the device's unique identifier.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace TiltingPoint
{
	public static class TPDeviceInfo
	{
		public static string Gaid
		{
			get
			{
				byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier));
				return new Guid(hash).ToString();
			}
		}
	}
}
