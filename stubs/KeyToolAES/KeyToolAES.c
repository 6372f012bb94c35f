/*
 * Stand-in for the card reader's native KeyToolAES_x86.dll, built by the build (001_Common) into
 * KeyToolAES_x86.dll beside the assemblies, with OpenSSL's libcrypto (Debian's libssl-dev).
 * decrypt(param): param holds the 16-byte AES-128 key, one key-number byte and the 16-byte random
 * number; returns the random number decrypted with the key (AES-128, one ECB block), in a buffer
 * that stays valid after the call. The key number picks no other key here.
 */
#include <openssl/evp.h>

static unsigned char result[16];

unsigned char *decrypt(unsigned char *param)
{
    const unsigned char *key = param;
    const unsigned char *random = param + 16 + 1;
    int len = 0;
    EVP_CIPHER_CTX *ctx = EVP_CIPHER_CTX_new();
    EVP_DecryptInit_ex(ctx, EVP_aes_128_ecb(), NULL, key, NULL);
    EVP_CIPHER_CTX_set_padding(ctx, 0);
    EVP_DecryptUpdate(ctx, result, &len, random, 16);
    EVP_CIPHER_CTX_free(ctx);
    return result;
}
