// Stand-in for the enums DataTypeEnum and KeyTypeEnum of the ADOX COM interop assembly (values as ADO defines them).
namespace ADOX
{
    public enum DataTypeEnum
    {
        adSmallInt = 2,
        adInteger = 3,
        adSingle = 4,
        adDouble = 5,
        adDate = 7,
        adError = 10,
        adBoolean = 11,
        adDecimal = 14,
        adTinyInt = 16,
        adUnsignedSmallInt = 18,
        adUnsignedInt = 19,
        adBigInt = 20,
        adUnsignedBigInt = 21,
        adVarWChar = 202,
    }

    public enum KeyTypeEnum
    {
        adKeyPrimary = 1,
    }
}
