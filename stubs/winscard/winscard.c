/*
 * Plain stand-in of the smart-card reader device: the PC/SC calls
 * (WinScard) that GarvenexReader.isCardAvailable and read make before a
 * card is read. Two readers, "Stand-in Reader 1" and "Stand-in Reader 2"; a
 * card is in reader N when the environment variable GARVENEX_CARD is "N".
 * Built by `dotnet build` of GarvenexReader/GarvenexReader.csproj, or by hand:
 *   gcc -shared -fPIC -O2 -o libwinscard-stub.so winscard.c
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define SCARD_S_SUCCESS 0x00000000
#define SCARD_E_INSUFFICIENT_BUFFER 0x80100008
#define SCARD_E_NO_SMARTCARD 0x8010000C

static const char readers[] = "Stand-in Reader 1\0Stand-in Reader 2\0";

int32_t SCardEstablishContext(uint32_t scope, void *reserved1, void *reserved2, intptr_t *context)
{
    *context = 1;
    return SCARD_S_SUCCESS;
}

int32_t SCardReleaseContext(intptr_t context)
{
    return SCARD_S_SUCCESS;
}

int32_t SCardListReadersA(intptr_t context, const char *groups, char *list, uint32_t *length)
{
    uint32_t needed = sizeof(readers);

    if (list != NULL && *length < needed)
    {
        *length = needed;
        return (int32_t)SCARD_E_INSUFFICIENT_BUFFER;
    }
    if (list != NULL)
    {
        memcpy(list, readers, needed);
    }
    *length = needed;
    return SCARD_S_SUCCESS;
}

int32_t SCardConnect(intptr_t context, const char *reader, uint32_t shareMode, uint32_t protocols, intptr_t *card, intptr_t *activeProtocol)
{
    const char *inserted = getenv("GARVENEX_CARD");

    if (inserted == NULL || strcmp(reader + strlen(reader) - 1, inserted) != 0)
    {
        return (int32_t)SCARD_E_NO_SMARTCARD;
    }
    *card = 1;
    *activeProtocol = 1;
    return SCARD_S_SUCCESS;
}

int32_t SCardDisconnect(intptr_t card, int32_t disposition)
{
    return SCARD_S_SUCCESS;
}
