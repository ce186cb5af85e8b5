// Stand-in for the Adjust purchase SDK (attribution): there is no store to check a purchase with, so every verification answers "not verified".
using System;

namespace com.adjust.sdk.purchase
{
	public enum ADJPVerificationState
	{
		ADJPVerificationStatePassed,
		ADJPVerificationStateFailed,
		ADJPVerificationStateUnknown,
		ADJPVerificationStateNotVerified
	}

	public class ADJPVerificationInfo
	{
		public ADJPVerificationState VerificationState { get; private set; }
		public string Message { get; private set; }

		public ADJPVerificationInfo(ADJPVerificationState verificationState, string message)
		{
			VerificationState = verificationState;
			Message = message;
		}
	}

	public static class AdjustPurchase
	{
		public static void VerifyPurchaseAndroid(string itemSku, string itemToken, string developerPayload, Action<ADJPVerificationInfo> verificationInfoCallback, string sceneName = "AdjustPurchase")
		{
			Console.WriteLine("[Adjust] verify purchase " + itemSku);
			verificationInfoCallback?.Invoke(new ADJPVerificationInfo(ADJPVerificationState.ADJPVerificationStateNotVerified, "No store to verify " + itemSku + " with"));
		}
	}
}
