/// <summary>
/// Shows a native Android message popup as soon as it is constructed, with "Ok" as the default
/// button text.
/// </summary>
public class VALVONIXNativeMessage
{
		public VALVONIXNativeMessage (string title, string message)
		{
				init (title, message,"Ok");
		}

		public VALVONIXNativeMessage (string title, string message, string ok)
		{
				init (title, message, ok);
		}

		#region Android dialog

	
		private void init(string title, string message, string ok){
			VALVONIXAndroidMessage.Create (title, message, ok);
		}
	
		#endregion
}
