/*
 * Checks for a local CodeMeter container with fixed firm and product codes and reads its serial
 * number. Each method opens a handle through the CodeMeter Api and releases it in a finally block.
 * Because the class carries Obsolete with error set to true, any code that references it fails to
 * compile. Neither method catches exceptions, so failures from the CodeMeter calls reach the
 * caller after the handle is released.
 */
using System;
using CodeMeter;

namespace Caldavio.Authentication.CodeMeter
{
    /// <summary>
    /// CodeMeter用の認証処理
    /// </summary>
    [Obsolete("CodeMeter認証は使わない。WibuKey認証を導入した。", true)]
    internal class CodeMeterOperation
    {
        /// <summary>
        /// KAMUI Widebet用のファーム番号
        /// </summary>
        internal static readonly uint FIRM_CODE = 100003;

        /// <summary>
        /// KAMUI WIDEBET用のプロダクト番号
        /// </summary>
        internal static readonly uint PRODUCT_CODE = 1;

        /// <summary>
        /// KAMUI WIDEBET用のCodeMeterチェックを実施する。
        /// </summary>
        /// <returns>チェック結果true:成功,false:失敗</returns>
        internal static bool Validate()
        {
            // CodeMeter用のオブジェクト
            Api cmApi = new Api();
            // CodeMeter用のハンドル
            HCMSysEntry cmHandle = null;
            // 返却値
            bool result = false;

            try
            {
                CmAccess cmAccess = new CmAccess();
                // local only
                cmAccess.Ctrl |= CmAccess.Option.cmLocalOnly;
                // firm code
                cmAccess.FirmCode = FIRM_CODE;
                // product code
                cmAccess.ProductCode = PRODUCT_CODE;

                // CmContainer.CmAccess()
                cmHandle = cmApi.CmAccess(CmAccessOption.cmReservedHandle, cmAccess);

                // A null handle is reported as failure and a non-null one as success, and a
                // non-null handle is released in the finally block below.
                if (cmHandle == null)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            finally
            {
                // Release runs whether access succeeded or threw, and is skipped when no handle
                // was obtained.
                if (cmHandle != null)
                {
                    // CmContainer.CmRelease()
                    cmApi.CmRelease(cmHandle);
                }
            }

            return result;
        }

        /// <summary>
        /// CodeMeter Dongleのシリアル番号を取得する
        /// </summary>
        /// <param name="withMask">マスクの有無（true:マスクあり）</param>
        /// <returns>文字列の場合はシリアル番号。それ以外はnull</returns>
        internal static string GetSerialNumber(bool withMask)
        {
            // CodeMeter用のオブジェクト
            Api cmApi = new Api();
            // CodeMeter用のハンドル
            HCMSysEntry cmHandle = null;
            // CodeMeterコンテナの情報
            CmBoxInfo cmInfo = null;
            // メソッド結果
            string serialNumberString = null;

            try
            {
                CmAccess cmAccess = new CmAccess();
                // local only
                cmAccess.Ctrl |= CmAccess.Option.cmLocalOnly;
                // firm code
                cmAccess.FirmCode = FIRM_CODE;
                // product code
                cmAccess.ProductCode = PRODUCT_CODE;

                cmHandle = cmApi.CmAccess(CmAccessOption.cmReservedHandle, cmAccess);
                // The returned info is cast to CmBoxInfo. A failure here still releases the handle
                // in the finally block and then propagates.
                cmInfo = (CmBoxInfo)cmApi.CmGetInfo(cmHandle, CmGetInfoOption.cmGetInfoContainer);
            }
            finally
            {
                if (cmHandle != null)
                {
                    cmApi.CmRelease(cmHandle);
                }
            }

            // 戻り値の加工
            if (cmInfo == null)
            {
                // When no container info was read, the method returns null instead of a string.
                serialNumberString = null;
            }
            else if (withMask)
            {
                // With the mask the result reads mask-serial, for example "3-1234567" for mask 3
                // and serial 1234567, and without it the result is only the serial number.
                serialNumberString = string.Format("{0}-{1}", cmInfo.BoxMask, cmInfo.SerialNumber);
            }
            else
            {
                serialNumberString = cmInfo.SerialNumber.ToString();
            }

            return serialNumberString;
        }

    }
}
