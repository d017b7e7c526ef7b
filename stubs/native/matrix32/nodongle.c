/* Stand-in for matrix32.dll (the Matrix USB dongle API, Windows) on a machine with no dongle
   plugged in: the API initializes and releases, counts no dongle on any port, and reads or writes
   no data (0 values) on any dongle number. There is no way to plug one in. */
#include <stdint.h>

int16_t Init_MatrixAPI(void)
{
    return 0;
}

int16_t Release_MatrixAPI(void)
{
    return 0;
}

int16_t Dongle_Count(int16_t port)
{
    return 0;
}

int16_t Dongle_ReadData(int32_t userCode, int32_t *data, int16_t count, int16_t dongleNr, int16_t port)
{
    return 0;
}

int16_t Dongle_WriteData(int32_t userCode, int32_t *data, int16_t count, int16_t dongleNr, int16_t port)
{
    return 0;
}
