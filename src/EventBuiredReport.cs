/*
 * Reports analytics custom events through AnalysisManager. EventBurieds holds the event-name
 * strings that callers pass in. Each SendToNetPowAnalysis helper builds a list of key/value
 * properties and hands it, with the event name, to AnalysisManager.ReportCustomEvent. Most helpers
 * first call AnalysisManager.NotifyVipChanged with the caller's VIP flag. The five-argument
 * ReportCustomEvent instead sends that flag as an event property. The unzip-error report reads the
 * file's size from disk and formats it with FileInfoHelper.
 */
using System.Collections.Generic;
using NetPower.Analysis;

namespace EventBuiredReport
{
    /// <summary>
    /// Event-name constants for the eventName argument of the reporting methods below. The string
    /// values, not the field names, are what get reported. Renaming a field is harmless, but
    /// editing a value changes the event name in the collected data. Values differ in casing and
    /// spelling and are sent exactly as written.
    /// </summary>
    public class EventBurieds
    {
        public const string MainPage = "main_page";
        public const string VipPage = "vip_page";
        public const string VipBuySuccess = "vip_buy_success";
        public const string RpVipBuySuccess = "rp_vip_buy_success";
        public const string LoginPage = "login_page";
        public const string PersonalCenter = "personal_center";
        public const string LoginSuccess = "login_success";
        public const string LIDLoginSuccess = "lid_login_success";
        public const string LYSDKInitResult = "lysdk_init_result";
        public const string RetainPopupPage = "retain_popup_page";
        public const string HomeBanner = "home_banner";
        public const string LaunchDeals = "launch_deals";
        public const string StartPopupUseNow = "start_popup_usenow";
        public const string BannerUseNow = "banner_usenow";
        public const string BannerNewStudentVip = "banner_newStudentVip";
        public const string VipPageSwellImmediately = "VipPageSwellImmediately";
        public const string TipSwellImmediately = "TipSwellImmediately";
        public const string WhyVipTip = "whyvip_tip";
        public const string WhyVipClick = "whyvip_click";
        public const string WhyVipPopup = "whyvip_popup";
        public const string ForeverVipTip = "forevervip_tip";
        public const string CouponGet = "coupon_get";
        public const string BundlingSell = "bundling_sell";
        public const string BundlingSellClick = "bundling_sell_click";
        public const string ExchangeSellClick = "exchange_sell_click";
        public const string NewcomerGiftPack = "newcomer_gift_pack";
        public const string NewcomerGiftPackSubmit = "newcomer_gift_pack_submit";
        /// <summary>
        /// Most operations come in pairs: a start name and a matching name ending in _finish, such
        /// as Compress and CompressFinish.
        /// </summary>
        public const string Decompress = "decompress";
        public const string DecompressFinish = "decompress_finish";
        public const string Compress = "compress";
        public const string CompressFinish = "compress_finish";
        public const string Preview = "file_preview";


        public const string ImageCompress = "image_compress";
        public const string ImageCompressFinish = "image_compress_finish";
        public const string VideoCompress = "video_compress";
        public const string VideoCompressFinish = "video_compress_finish";
        public const string PdfCompress = "pdf_compress";
        public const string PdfCompressFinish = "pdf_compress_finish";
        public const string WordCompress = "word_compress";
        public const string WordCompressFinish = "word_compress_finish";
        public const string PptCompress = "ppt_compress";
        public const string PptCompressFinish = "ppt_compress_finish";
        public const string RefundedTip = "refunded_tip";

        public const string RegisteredUser = "registered_user";
        public const string RegisteredUserSuccess = "registered_user_success";
        public const string ForgetPassword = "forget_password";
        public const string PhoneLogin = "phone_login";
        public const string ModifyPassword = "modify_password";
        public const string ModifyPasswordSuccess = "modify_password_success";
        public const string VerificationCodeLogin = "verificationcode_login";
        public const string PasswordLogin = "password_login";
        public const string VerificationCodeLoginSuccess = "verificationcode_login_success";
        public const string PasswordLoginSuccess = "password_login_success";
        public const string GetVerificationCode = "get_verificationode";
        public const string GetVerificationCodeSuccess = "get_verificationode_success";

        public const string CloseLoginPage = "close_login_page";
        public const string CloseVipPage = "close_vip_page";
        public const string ExitApp = "exit_app";

        public const string AIAssistant = "AIAssistant";

        /// <summary>
        /// These _times names are separate events from CloseLoginPage, CloseVipPage and ExitApp
        /// above; their values differ only by the _times suffix.
        /// </summary>
        public const string CloseLoginPageTimes = "close_login_page_times";
        public const string CloseVipPageTimes = "close_vip_page_times";
        public const string ExitAppTimes = "exit_app_times";
        public const string VipRenewalSuccesss = "VipRenewalSuccesss";
        public const string RenewalLoginPage = "RenewalLoginPage";
    }

    public class SendToNetPowAnalysis
    {
        /// <summary>
        /// 报告节点自定义事件动作
        /// </summary>
        /// <param name="eventName">主事件名</param>
        /// <param name="step_name">节点名</param>
        /// <param name="requestId">进度条可以传相同的ID，如果重启重启软件需要清空ID</param>
        /// <param name="isvip">当前页面状态是否vip</param>
        public static void ReportCompletionRate(string eventName, string step_name, string requestId, bool isvip)
        {
            // The VIP state is passed to the manager before the event is reported. Every helper
            // that takes a VIP flag follows this order except the five-argument ReportCustomEvent.
            AnalysisManager.NotifyVipChanged(isvip);
            List<KeyValuePair<string, object>> myInfoEntityList = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("step_name", step_name), 
                new KeyValuePair<string, object>("requestId", requestId)
            };
            AnalysisManager.ReportCustomEvent(eventName, myInfoEntityList);
        }

        /// <summary>
        /// 报告使用次数自定义事件动作
        /// </summary>
        /// <param name="eventName">主事件名</param>
        /// <param name="isVip">是否VIP</param>
        public static void ReportUsageCount(string eventName, bool isVip)
        {
            AnalysisManager.NotifyVipChanged(isVip);
            // No properties are attached: null is passed as the list, so only the event name and
            // the VIP state set just before describe the use.
            AnalysisManager.ReportCustomEvent(eventName, null);
        }

        /// <summary>
        /// 上报用户满意度调查
        /// </summary>
        /// <param name="isLike">用户满意度</param>
        /// <param name="functionName">当前功能</param>
        /// <param name="isVip">是否VIP</param>
        public static void ReportSatisfactionSurvey(string isLike, string functionName, bool isVip)
        {
            AnalysisManager.NotifyVipChanged(isVip);
            List<KeyValuePair<string, object>> myInfoEntityList = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("function_name", functionName), 
                new KeyValuePair<string, object>("is_like", isLike)
            };
            // The event name is fixed, and isLike is passed through unchanged as a string, so its
            // possible values are whatever callers send.
            AnalysisManager.ReportCustomEvent("satisfaction_survey", myInfoEntityList);
        }

        /// <summary>
        /// 报告解压错误自定义事件动作
        /// </summary>
        /// <param name="fullName">文件全称</param>
        /// <param name="isVip">是否VIP</param>
        public static void ReportUnzipErrorCustomEvent(string fullName, int errorResult, string errorMessage, bool isVip)
        {
            AnalysisManager.NotifyVipChanged(isVip);
            // FileInfo.Length throws FileNotFoundException when fullName does not exist, so this
            // must be called while the failed archive is still on disk. The byte count becomes
            // text such as "1.50 KB".
            string sizeValue = Help.FileInfoHelper.BytesToReadableValue(new System.IO.FileInfo(fullName).Length);
            // These keys are PascalCase while the other helpers use snake_case. Extension keeps
            // its leading dot, as in ".zip", or is empty when the name has no extension.
            List<KeyValuePair<string, object>> myInfoEntityList = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("FullName", fullName), 
                new KeyValuePair<string, object>("Extension", System.IO.Path.GetExtension(fullName)), 
                new KeyValuePair<string, object>("FileSize", sizeValue),
                new KeyValuePair<string, object>("ErrorResult", errorResult),
                new KeyValuePair<string, object>("ErrorMessage", errorMessage)
            };
            AnalysisManager.ReportCustomEvent("UnzipError", myInfoEntityList);
        }

        public static void ReportPageCustomEvent(string eventName,bool isvip, string eventLocation = "", string format = "")
        {
            AnalysisManager.NotifyVipChanged(isvip);
            List<KeyValuePair<string, object>> myInfoEntityList = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("event_location", eventLocation)
            };
            // event_location is always sent, even as the default empty string. unzip_format is
            // added only when a format is given, so events without one carry a single property.
            if (!string.IsNullOrEmpty(format))
            {
                myInfoEntityList.Add(new KeyValuePair<string, object>("unzip_format", format));
            }
            AnalysisManager.ReportCustomEvent(eventName, myInfoEntityList);
        }

        /// <summary>
        /// Unlike the other helpers, this does not call NotifyVipChanged; the VIP status travels
        /// only as the IsVip property.
        /// </summary>
        public static void ReportCustomEvent(string eventName, bool isLogin, int times, bool isVip, int activeDay)
        {
            List<KeyValuePair<string, object>> myInfoEntityList = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("IsLogin", isLogin ? "已登录" : "未登录"),
                new KeyValuePair<string, object>("Times", times),
                new KeyValuePair<string, object>("IsVip", isVip),
                new KeyValuePair<string, object>("ActiveDay",activeDay)
            };
            AnalysisManager.ReportCustomEvent(eventName, myInfoEntityList);
        }
    }
}
