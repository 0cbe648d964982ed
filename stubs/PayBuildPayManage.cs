// Stand-in for the billing SDK: no payment service here, so it always answers unpaid ("Fail").
using UnityEngine;

namespace PayBuild
{
    public class PayBuildPayManage
    {
        public static PayBuildPayManage Instance = new PayBuildPayManage();
        public string useToInitTheClass;
        public string testAnswer = "Fail"; // only tests set it

        public delegate void PayCallBack(string result);

        public void Pay(int payCode, PayCallBack callBack)
        {
            Debug.Log("PayBuildPayManage.Pay " + payCode);
            callBack(testAnswer);
        }
    }
}
