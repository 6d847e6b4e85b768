namespace BrateRel.vt.root
{
		/// <summary>
		/// This class is consisted of 3 sets of error codes that can be obtained from the server.
		///
		/// #ERR (Application Error)
		/// #CODE (HTTP Status Code)
		/// #BASH (Bashimo API Status Code)
		/// </summary>
		public class ErrorConst
		{
				public const int DBAccessSuccess = 200;
				public const int UnkownAccess = -1;
				public const int BadRequest = 400;
				public const int InternalError = 500;
				public const int NotFound = 404;

				// If this error occurred, then it should logout.
				public const int MultiAccess = 401;
				public const int BadParameter = 406;
				public const int Maintenance = 503;
				/// <summary>
				/// 463 is outside the standard HTTP codes.
				/// </summary>
				public const int ForcingVersonUpdate = 463;
				public const int UsedReceiptDelete = 409;        //Same receipt has been used

				/// <summary>
				/// These sit above the HTTP range, so they do not collide with status codes.
				/// </summary>
				public const int RalbenorGetTokenFailed = 1001;
				public const int RalbenorLoginFailed = 1002;
		}

}
