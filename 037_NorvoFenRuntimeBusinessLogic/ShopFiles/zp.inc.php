<?php
// The shop's local settings in the preview: the program fills in where the shop's database and pictures lie.
define('ZP_SHOP_DB_FILE_PATH', '{LocalShopDbFilePath}');
define('ZP_SHOP_IMAGES_BASE_FOLDER_PATH', '{ImagesBaseFolderPath}');
