/* Stands in for meshconv.exe, the outside converter that the 3D PDF export (001's PdfExportProgressForm) starts to turn
 * the Tmp3D writer's files into the U3D model it embeds: meshconv <objects.xtf> <materials.xtf> <cloud.xtf> <out.u3d>.
 * U3D's compressed mesh encoding isn't to be had here, so the model it writes holds the file header block alone
 * (ECMA-363 9.4.1: version 0, base profile, UTF-8), an empty scene; where neither the objects nor the cloud file is
 * there it writes nothing and answers 1. Built by 001_AlvoZo/AlvoZo.csproj with cc into bin/meshconv.exe. */
#include <stdio.h>
#include <stdint.h>
#include <unistd.h>

int main(int argc, char **argv)
{
	uint32_t block[3] = { 0x00443355, 24, 0 }, profile = 0, declarationSize = 36, encoding = 106;
	int16_t version[2] = { 0, 0 };
	uint64_t fileSize = 36;
	FILE *f;
	if (argc < 5 || (access(argv[1], R_OK) != 0 && access(argv[3], R_OK) != 0))
	{
		fprintf(stderr, "usage: meshconv <objects> <materials> <cloud> <out.u3d> (objects or cloud file needed)\n");
		return 1;
	}
	if (!(f = fopen(argv[4], "wb"))) { perror(argv[4]); return 1; }
	fwrite(block, 4, 3, f); fwrite(version, 2, 2, f); fwrite(&profile, 4, 1, f);
	fwrite(&declarationSize, 4, 1, f); fwrite(&fileSize, 8, 1, f); fwrite(&encoding, 4, 1, f);
	fclose(f);
	return 0;
}
