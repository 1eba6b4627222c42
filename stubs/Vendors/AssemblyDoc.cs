// Stand-ins for device SDKs and unserved libraries.
