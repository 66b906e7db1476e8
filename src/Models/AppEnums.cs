namespace AppUtils
{
    public static class AppEnums
    {
    }

}
