using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Telravel.Core.Extensions;
using Telravel.Http;
using Telravel.Json;
using Telravel.Json.Parser;
using Telravel.OpenAuth1;
using Telravel.Unity.Http;

using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BrateRel.vt.root
{
    public class DataMainService : DataBaseService, IDataMainService
    {
		public static int ErrCode = (int)HttpStatusCode.OK;

		[Inject]
		public IEventDispatcher dispatcher { get; set; }

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		protected int mUserLoginType;
		
		public DataMainService()
		{
		}
		
		/// <summary>
		/// set user date.
		/// </summary>
		/// <param name="tableName">Table name.</param>
		/// <param name="parameters">Parameters.</param>
        public void OnSetTableValues(string tableName, KeyValuePair<string, string>[] parameters)
        {
			client.SetCredentials (sessionToken, sessionSecret);
			mReqType = RequestType.setTable;
			SetReConnectParam (tableName, parameters);

			client.Get(tableName, parameters, delegate(bool s, GenericHttpResponse r){
				if (r.ResponseContent.IsNullOrWhiteSpace())
					s = false;
				if (!s)
				{
					DataBaseResposeFailed(r.StatusCode);
				}
				else
				{
					ConnectDataSuccess(r.ResponseContent);
				}	
			},
			SignatureLevel.SignUrlAndBody);
		}
		
		/// <summary>
		/// get user date.
		/// </summary>
		/// <param name="tableName">Table name.</param>
        public void OnGetTableValues(string tableName)
        {
			client.SetCredentials (sessionToken, sessionSecret);
			mReqType = RequestType.getTable;
			SetReConnectParam (tableName, null);

			client.Get(tableName, null, delegate(bool s, GenericHttpResponse r){
				if (r.ResponseContent.IsNullOrWhiteSpace() || r.StatusCode != (int)HttpStatusCode.OK)
					s = false;
				if (!s)
				{
					DataBaseResposeFailed(r.StatusCode);
				}
				else
				{
					ConnectDataSuccess(r.ResponseContent);
				}	
			},
			SignatureLevel.SignUrlAndBody);
		}
		
		/// <summary>
		/// user resist.
		/// </summary>
		/// <param name="userLoginType">User login type.</param>
		public void OnUserRegist(int userLoginType)
		{
			mReqType = RequestType.resister;
			SetReConnectParam (string.Empty, null);
			mUserLoginType = userLoginType;
			UserRegist();
		}

		/// <summary>
		/// user regist.
		/// </summary> 
		private void UserRegist()
        {
			DataBaseChangeService();

			rootMono = contextView.GetComponent<Root>();
			client = new OpenAuth1UnityClient( rootMono, serviceBaseUrl, consumerKey, consumerSecret);

			GetRegistTokenInfo();
			switch(mUserLoginType)
			{
			case 1:
				GetTokenFromRalbenorSDK();
				break;
			case 3:
				GetTokenFromRalbenorSDK();
				break;
			default:
				if (!registToken.IsNullOrWhiteSpace() && !registSecret.IsNullOrWhiteSpace() )
				{
					DebugUtils.Log("Registed user. start login.");
					UserLogin();
				}
				else
				{
					OnRegister(mUserLoginType);
				}
				break;
			}
		}
		
		/// <summary>
		/// Gets the token from ralbenor SDK.
		/// </summary>
		protected void GetTokenFromRalbenorSDK()
		{
#if (UNITY_IPHONE || UNITY_ANDROID) && !UNITY_EDITOR
			try {
				Ralbenor.RalbenorPlugin.Login(OnFinishedRalbenorLogin, null);
			}catch(Exception e)
			{
				DataBaseResposeFailed( (int) HttpStatusCode.RalbenorLoginFailed1 );
			}
#endif
		}

		protected void OnFinishedRalbenorLogin(bool res)
		{
			if( res )
			{
				ralbenorToken = Ralbenor.RalbenorPlugin.GetToken();
				DebugUtils.Log("Ralbenor token received.");
                if (mUserLoginType == 1)
                {
                    OnRegister(1);
                }
                else if (mUserLoginType == 3)
                {
                    OnRegister(3);
                }
                PlayerPrefsUtils.SetIntToPlayerPrefs("RalbenorLoginFlag", 1);
			} else {
				Debug.Log("Ralbenor SDK login failed!");
				DataBaseResposeFailed( (int) HttpStatusCode.RalbenorLoginFailed2 );
			}
		}
		
		/// <summary>
		/// OnRegister
		/// </summary>
		/// <param name="_loginType">login type</param>
		protected void OnRegister(int _loginType)
		{
			loginType = _loginType;
			switch( _loginType ){
			case 0:
				client.Get("register", null, OnRegisterResponse, SignatureLevel.SignParameters);
				break;
			case 1:
				client.SetCredentials(registToken, registSecret);
				client.Get("register?accessToken=" + ralbenorToken, null, OnRegisterResponse, SignatureLevel.SignParameters );
				break;
			case 3:
				client.SetCredentials(registToken, registSecret);
				client.Get("associate?accessToken=" + ralbenorToken, null, OnAssociateResponse, SignatureLevel.SignUrlAndBody );
				break;
			case 9:
				GetTokenFromRalbenorSDK();
				break;
			}
		}
		
		/// <summary>
		/// OnRegisterResponse. Save token and secret to playerprefs.
		/// </summary>
		/// <param name="isSuccess">If set to <c>true</c> is success.</param>
		/// <param name="response">Response.</param>
		protected void OnRegisterResponse(bool isSuccess,GenericHttpResponse response)
		{
			if (response.ResponseContent.IsNullOrWhiteSpace())
				isSuccess = false;
			if(!isSuccess)
			{
				Debug.Log("Failed to register" + response.StatusCode);
                DataBaseResposeFailed(response.StatusCode);
            }else{
				try {
					Dictionary<string,object> json =  (Dictionary<string,object> ) JsonParser.ParseString(response.ResponseContent);
					object tokenObject = null;
					object secretObject = null;
					if( json.TryGetValue("token", out tokenObject ) && json.TryGetValue("secret",out secretObject) && 
					   tokenObject is string && secretObject is string )
					{
						SaveRegistTokenInfo((string)tokenObject, (string) secretObject);
						DebugUtils.Log("Success to regist.");
						UserLogin();
					}else{
						Debug.LogWarning("Impossible to obtain token and secret");
						DataBaseResposeFailed(response.StatusCode);
					}
				} catch( Exception e) {
					DataBaseResposeFailed(response.StatusCode);
				}
			}
		}
		
		/// <summary>
		/// OnRegisterResponse. UserLogin.
		/// </summary>
		/// <param name="isSuccess">If set to <c>true</c> is success.</param>
		/// <param name="response">Response.</param>
		protected void OnAssociateResponse(bool isSuccess, GenericHttpResponse response)
		{
			if (response.ResponseContent.IsNullOrWhiteSpace())
				isSuccess = false;
			if(!isSuccess)
			{
				DataBaseResposeFailed(response.StatusCode);
			}else{
				try {
					UserLogin();
				} catch( Exception e) {
					DataBaseResposeFailed(response.StatusCode);
				}
			}
		}
		
		/// <summary>
		/// User login.
		/// </summary>
		protected void UserLogin()
		{
			client.SetCredentials( registToken, registSecret );
            client.Get("login", ECPNCheck.CheckRegistrationSetting(), OnUserLoginResponse, SignatureLevel.SignUrlAndBody);
		}
		
		/// <summary>
		/// OnUserLoginResponse. Save token and secret to playerprefs.
		/// </summary>
		/// <param name="isSuccess">If set to <c>true</c> is success.</param>
		/// <param name="response">Response.</param>
		protected void OnUserLoginResponse(bool isSuccess,GenericHttpResponse response){
			if (response.ResponseContent.IsNullOrWhiteSpace())
				isSuccess = false;
			if(!isSuccess){
				DebugUtils.LogWarning("Failed to login!");
                DataBaseResposeFailed(response.StatusCode);
			}else{
				try {
					Dictionary<string,object> json =  (Dictionary<string,object> ) JsonParser.ParseString(response.ResponseContent);
					object tokenObject = null;
					object secretObject =null;
					if( json.TryGetValue("token", out tokenObject ) && json.TryGetValue("secret",out secretObject) && 
					   tokenObject is string && secretObject is string )
					{
						sessionToken = (string)tokenObject;
                        sessionSecret = (string)secretObject;
						client.SetCredentials((string)tokenObject, (string) secretObject);
						DebugUtils.Log("Success to login.");
                        
						int accessCount = mDbAccessCount;
						if( getDataLoginCallback != null )
						{
							getDataLoginCallback(getTableName);
						}else if(setDataLoginCallback != null)
						{
							setDataLoginCallback(setTableName, setDataParames);
						}else
						{
							ConnectDataSuccess(string.Empty);
						}
						mDbAccessCount = accessCount;
					}else{
						DebugUtils.LogWarning("Impossible to obtain token and secret. {0}", json.ToString());
						DataBaseResposeFailed(response.StatusCode);
					}
				} catch( Exception e) {
					DebugUtils.LogWarning("Exception occured: {0}", e.Message );
					DataBaseResposeFailed(response.StatusCode);
				}
			}
		}
		
		/// <summary>
		/// databas响应失败.
		/// </summary>
		protected void DataBaseResposeFailed( int statusCode )
		{
			string msg=string.Empty;
			string title=LabelUtils.GetLabel("ErrMsg_00000003");
			string buttonText=LabelUtils.GetLabel("CommonButton_00000003");
			mStatusCode = statusCode;
			switch (statusCode) {
			case (int)(HttpStatusCode.Unauthorized):
			case (int)(HttpStatusCode.ConnectFailure):
				mDbAccessCount++;
				if(mDbAccessCount <= 10) {
					rootMono.StartCoroutine(setUserResister());
				}
				else{
					msg = string.Format( LabelUtils.GetLabel("ErrMsg_00000002"), statusCode.ToString());
					NavigationDialogUtils.ShowMessageBoxOneButton(title,msg,buttonText, ConnectDataFailed);
				}
				break;
			case (int)(HttpStatusCode.InternalError):
				NavigationDialogUtils.OpenCustomMessageBox(
					CustomDialogUtils.ButtonType.one,
					string.Empty,
					LabelUtils.GetLabel("ErrMsg_00000006"), 
					ConnectDataFailed );
				break;
			case (int)(HttpStatusCode.BadRequest):
			case (int)(HttpStatusCode.NotFound):
			case (int)(HttpStatusCode.NotAcceptable):
				msg = string.Format( LabelUtils.GetLabel("ErrMsg_00000007"), statusCode.ToString());
				NavigationDialogUtils.OpenCustomMessageBox(
					CustomDialogUtils.ButtonType.one,
					string.Empty,
					msg, 
					ConnectDataFailed );
				break;
			case (int)HttpStatusCode.ServiceUnavailable:
				msg = string.Format( LabelUtils.GetLabel("ErrMsg_00000001"), statusCode.ToString());
				buttonText=LabelUtils.GetLabel("CommonButton_00000003");
				if( statusCode == (int)HttpStatusCode.ServiceUnavailable )
				{
					ErrCode = (int)HttpStatusCode.ServiceUnavailable;
				}
                ConnectDataFailed();
				break;
			case (int)(HttpStatusCode.PleaseUpdateApp):
				NavigationDialogUtils.OpenCustomMessageBox(
					CustomDialogUtils.ButtonType.one,
					string.Empty,
					LabelUtils.GetLabel("ErrMsg_00000005"), 
					OnOpenURLRequest );
				break;
			case (int)(HttpStatusCode.Conflict):
				Debug.Log("ReceiptDelete");
				IAPLib.vt.root.IAPPlugin.DeleteSavedReceipt ();
                ConnectDataFailed();
				break;
			default:
				ConnectDataFailed();
				break;
			}
		}

		protected void OnOpenURLRequest(){
			dispatcher.Dispatch(SceneLoadEvent.LoadTitleScene);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.letgo");
		}
		
		protected void ConnectDataFailed()
		{
			if( mReqType == RequestType.setTable )
			{
				dispatcher.Dispatch(DataLoadEvent.SetDateResultFaild, mStatusCode );
			}else if( mReqType == RequestType.getTable )
			{
				dispatcher.Dispatch(DataLoadEvent.GetDateResultFaild, mStatusCode );
			}else if( mReqType == RequestType.resister )
			{
				dispatcher.Dispatch(DataLoadEvent.RegisterUserFaild, mStatusCode );
			}			
		}
		
		
		protected void ConnectDataSuccess(string responseContent)
		{
			if( mReqType == RequestType.setTable )
			{
				dispatcher.Dispatch(DataLoadEvent.SetDateResultSuccess, responseContent );
			}else if( mReqType == RequestType.getTable )
			{
				dispatcher.Dispatch(DataLoadEvent.GetDateResultSuccess, responseContent );
			}else if( mReqType == RequestType.resister )
			{
				dispatcher.Dispatch(DataLoadEvent.RegisterUserSuccess );
			}
		}
		
		public IEnumerator setUserResister()
		{
			yield return new WaitForSeconds(0.5f);
			UserRegist();
		}
		
		protected void SetReConnectParam(string tableName, KeyValuePair<string,string>[] parameters)
		{
			mDbAccessCount = 0;
			if( mReqType == RequestType.setTable )
			{
				setTableName = tableName;
				setDataParames = parameters;
				setDataLoginCallback = OnSetTableValues;
				getDataLoginCallback = null;
			}else if( mReqType == RequestType.getTable )
			{
				getTableName = tableName;
				getDataLoginCallback = OnGetTableValues;
				setDataLoginCallback = null;
			}else if( mReqType == RequestType.resister )
			{
				setTableName = string.Empty;
				getTableName = string.Empty;
				getDataLoginCallback = null;
				setDataLoginCallback = null;
				setDataParames = null;
			}
		}
	}
}
