/*
 * Callback contract whose single method receives a result message string.
 */
namespace com.brirevio.ad
{
    public interface SuperADPayCallback
    {
        void ADpayResult(string message);
    }
}
