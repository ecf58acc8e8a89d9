// Payment parameters, handed on to the platform as they are
public class U8PayParams
{
    public string productId;
    public string productName;
    public string productDesc;
    public int price;
    public int buyNum;
    public string roleId;
    public string roleName;
    public string serverId;
    public string orderID;
    public string extension;
}
