using System.Windows.Forms;

namespace Ldl.ServerCertification.License
{
    /// <summary>
    /// サービス期限が近いことを知らせる画面です。
    /// </summary>
    public class ServiceExpirationClosedForm : Form
    {
        public ServiceExpirationClosedForm(int remainingDays, string licenseKey)
        {
            ServiceExpiredForm.Construct(this, "サービス期限が近づいています",
                string.Format("サービス期限まであと{0}日です。\r\n\r\nライセンスキー： {1}", remainingDays, licenseKey));
        }
    }
}
