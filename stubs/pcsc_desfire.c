/*
 * STAND-IN for pcsc_desfire.dll (a device library): SCardDesfire_Authenticate against the stand-in
 * card. The card's DESFire key is a new card's key, 16 zero bytes. A connected card has a non-zero
 * handle. Returns 0 on success, as the library does, and non-zero on failure.
 */
int SCardDesfire_Authenticate(int hCard, unsigned char KeyNb, const unsigned char *Key)
{
    int i;
    if (hCard == 0 || Key == 0)
        return -1;
    for (i = 0; i < 16; i++)
        if (Key[i] != 0)
            return 0x91AE; /* authentication error */
    return 0;
}
