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
            // Like the SDK, it answers later: at the end of the frame, on the engine loop.
            string answer = testAnswer;
            System.Action answerOnce = null;
            answerOnce = () => { Host.Tick -= answerOnce; callBack(answer); };
            Host.Tick += answerOnce;
        }
    }
}
