/// <summary>
/// Reason codes that the server puts in a reply alongside result.
/// </summary>
public static class ResultCode
{
    /// <summary>
    /// ENTERCOUPON's reason.
    /// </summary>
    public enum Result_EnterCoupon
    {
        Complete,
        CouponNotFound,
        CouponUsed
    }
}
