/* Stand-in for the native half of MibeTor.dll (Windows, C++, not in the tree): the controller
   connection (CConnection) whose functions the managed half calls (stubs/mixedmode/026/NativeHalf.cs),
   and the controller on its line, simulated: its parameters (items "0".."2000", one word each) keep
   what is written to them. No serial port is opened; every port finds this controller. */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>

/* the connection object as the managed half sees it: flags at fixed (32-bit layout) offsets */
#define OFS_MDB          16720   /* Modbus line (Module1.GetMdbFlag) */
#define OFS_OPEN         16916   /* line open and controller answering (CMibeTor.isConnected) */
#define OFS_LOGIN        16920   /* cleared by CMibeTor.disconnectFromDevice */
#define CONNECTION_SIZE  16924
#define FLAG(c, ofs) (*(int *)((c)->object + (ofs)))

/* error codes as CMibeTor.GetGLEException maps them */
#define ERR_NOT_CONNECTED          1035
#define ERR_ILLEGAL_ACTION_ITEM    1069
#define ERR_UNABLE_TO_OPEN_COM     1071
#define ERR_INVALID_DEVICE_PARAMS  1072
#define ERR_INVALID_COMM_PARAMS    1073

#define PARAMETER_COUNT 2001     /* addresses 0..2000, as Module1.ReadWordAt takes them */

typedef struct {
    unsigned char object[CONNECTION_SIZE];
    int port, baud, address;
    unsigned int error;
} Connection;

/* the controller */
static unsigned short parameters[PARAMETER_COUNT];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

Connection *NewConnection(void)
{
    return calloc(1, sizeof(Connection));
}

void DeleteConnection(Connection *c)
{
    free(c);
}

void SetComPort(Connection *c, int port, int baud)
{
    c->port = port;
    c->baud = baud;
}

int SetControllerAddress(Connection *c, int address)
{
    if (address < 1 || address > 255) {
        c->error = ERR_INVALID_DEVICE_PARAMS;
        return 0;
    }
    c->address = address;
    return 1;
}

/* open the line and find the controller */
int aoh(Connection *c)
{
    static const int rates[] = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
    unsigned i;
    if (c->port < 1) {
        c->error = ERR_UNABLE_TO_OPEN_COM;
        return 0;
    }
    for (i = 0; i < sizeof rates / sizeof rates[0] && rates[i] != c->baud; i++)
        ;
    if (i == sizeof rates / sizeof rates[0]) {
        c->error = ERR_INVALID_COMM_PARAMS;
        return 0;
    }
    if (c->address == 0) {
        c->error = ERR_INVALID_DEVICE_PARAMS;
        return 0;
    }
    FLAG(c, OFS_OPEN) = 1;
    FLAG(c, OFS_LOGIN) = 1;
    return 1;
}

/* does the controller answer */
int aoj(Connection *c)
{
    if (FLAG(c, OFS_OPEN) != 1) {
        c->error = ERR_NOT_CONNECTED;
        return 0;
    }
    return 1;
}

/* is the answer on a Modbus line ready: this controller answers at once */
int aon(Connection *c)
{
    return FLAG(c, OFS_OPEN) == 1;
}

/* close the line */
void apn(Connection *c)
{
    FLAG(c, OFS_OPEN) = 0;
}

/* the parameter address an item names, or -1 */
static int parameter(const char *item)
{
    char *end;
    long a;
    if (item == NULL || *item < '0' || *item > '9')
        return -1;
    a = strtol(item, &end, 10);
    return (*end == '\0' && a < PARAMETER_COUNT) ? (int)a : -1;
}

int ReadItem(Connection *c, const char *item, char *data, int size)
{
    int a = parameter(item);
    if (FLAG(c, OFS_OPEN) != 1) {
        c->error = ERR_NOT_CONNECTED;
        return 0;
    }
    if (a < 0) {
        c->error = ERR_ILLEGAL_ACTION_ITEM;
        return 0;
    }
    pthread_mutex_lock(&lock);
    snprintf(data, size, "%u", parameters[a]);
    pthread_mutex_unlock(&lock);
    return 1;
}

int WriteItem(Connection *c, const char *item, const char *data)
{
    int a = parameter(item);
    char *end;
    long value = data != NULL ? strtol(data, &end, 10) : -1;
    if (FLAG(c, OFS_OPEN) != 1) {
        c->error = ERR_NOT_CONNECTED;
        return 0;
    }
    if (a < 0 || value < 0 || value > 65535 || *data == '\0' || *end != '\0') {
        c->error = ERR_ILLEGAL_ACTION_ITEM;
        return 0;
    }
    pthread_mutex_lock(&lock);
    parameters[a] = (unsigned short)value;
    pthread_mutex_unlock(&lock);
    return 1;
}

unsigned int GetConnectionError(Connection *c)
{
    return c->error;
}
