/* Stand-in for the parts-catalogue program motoczesci.exe: it only runs (until it is ended), so
   that the library can start it and find its process. */
#include <unistd.h>

int main(void)
{
    for (;;)
        pause();
}
