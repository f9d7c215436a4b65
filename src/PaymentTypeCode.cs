/// <summary>
/// Payment method code sent with payment reports and withdraw orders; the code only sends its
/// text, and no value is named anywhere in it.
/// </summary>
public enum PaymentTypeCode
{
}
